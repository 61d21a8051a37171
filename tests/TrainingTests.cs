/*
 * Steps Controls_Training through its twelve-step tutorial with ControlFreak2 touch controls and
 * I2 Localize texts. The constructor wires every control the tutorial toggles. Each step should
 * highlight one animator, hide one duplicate overlay, enable at most one button and show a
 * localized instruction, then wait for the matching press or GoNext. Restored checks the end state
 * that finishing and skipping share.
 */
using System.Linq;
using ControlFreak2;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrainingTests : Scene
{
	readonly Controls_Training T;
	readonly Animator[] A;
	readonly TouchButton[] B;
	readonly GameObject[] D, O;
	readonly TouchJoystick J;
	readonly Text Ins, Nxt;

	// Built in the body: field initializers would run before the Scene reset.
	public TrainingTests()
	{
		T = Add<Controls_Training>();
		T.Dup_CF = Obj("dup", null, false);
		T.CF_Duplicate = D = Objs(8, T.Dup_CF);
		T.Other_Obj = O = Objs(3, null);
		T.CF_Anims = A = Enumerable.Range(0, 12).Select(i =>
		{
			var r = Add<RectTransform>();
			// Scale 2 lets Restored prove that the tutorial puts each animator's scale back to
			// one.
			r.localScale = Vector3.one * 2;
			var a = r.gameObject.AddComponent<Animator>();
			a.enabled = false;
			return a;
		}).ToArray();
		T.CF_JoyStick = J = Add<TouchJoystick>();
		T.CF_TouchBtns = B = Enumerable.Range(0, 5).Select(i => Add<TouchButton>()).ToArray();
		T.InstructionWindow = Obj("win", null, false);
		T.InstructTXT = Ins = Add<Text>(); Ins.gameObject.AddComponent<Localize>();
		T.NextTxt = Nxt = Add<Text>(); Nxt.gameObject.AddComponent<Localize>();
		T.RightHandWpn = Obj("wpn");
		T.SkipBtn = Obj("skip");
		T.Ins_Tmp = Add<Animation>().gameObject;
	}

	static GameObject[] Objs(int n, GameObject p) { return Enumerable.Range(0, n).Select(i => Obj("o" + i, p)).ToArray(); }

	static string Term(Text t) { return t.GetComponent<Localize>().Term; }

	void Restored()
	{
		Assert.False(T.Dup_CF.activeSelf || T.InstructionWindow.activeSelf);
		Assert.True(T.RightHandWpn.activeSelf && J.enabled && J.gameObject.activeSelf);
		Assert.All(A, a => Assert.True(!a.enabled && a.GetComponent<RectTransform>().localScale == Vector3.one));
		Assert.All(O, o => Assert.True(o.activeSelf));
		Assert.All(B, b => Assert.True(b.enabled));
	}

	[Fact]
	public void TutorialWalksTwelveStepsAndFinishes()
	{
		Host.Frame();
		// 1.45 s in, the first step is not shown yet; it appears 0.05 s later, at 1.5 s.
		Host.Frame(1.45f);
		Assert.False(T.Dup_CF.activeSelf);
		string last = null;
		for (int s = 0; s < 12; s++)
		{
			// Cleared before each step, so the assert proves the popup sound fired again.
			Extra_Sounds.PopUping = false;
			Host.Frame(s == 0 ? 0.05f : 0.1f);
			Assert.True(A[s].enabled && T.Dup_CF.activeSelf && T.InstructionWindow.activeSelf && Extra_Sounds.PopUping);
			Assert.NotEqual(last, Ins.text);
			Assert.Equal(Ins.text, Term(Ins));
			last = Ins.text;
			// The current control's duplicate overlay is hidden; from step 7 on, the last one
			// stays hidden.
			for (int i = 0; i < 8; i++) Assert.Equal(i != System.Math.Min(s, 7), D[i].activeSelf);
			for (int i = 0; i < 5; i++) Assert.Equal(i == s - 1, B[i].enabled);
			// No extra object is on before step 6; at step 6 only the first is on, and after it
			// only the third.
			for (int i = 0; i < 3; i++) Assert.Equal(s == 6 ? i == 0 : s > 6 && i == 2, O[i].activeSelf);
			Assert.Equal(s == 0, J.gameObject.activeSelf);
			Assert.Equal(s >= 6, T.RightHandWpn.activeSelf);
			Assert.Equal(s < 11, T.SkipBtn.activeSelf);
			if (s == 0) Assert.Equal("Use This For\n\nMovement.", last);
			if (s == 11) break;
			// Step 0 waits for the joystick, steps 1, 3, 4 and 5 for their button, and step 2 and
			// steps 6 onward for GoNext.
			if (s == 0) J.Press();
			else if (s < 6 && s != 2) B[s - 1].Press();
			else T.GoNext();
			Host.Frame();
			J.Release();
			foreach (var b in B) b.Release();
			Assert.False(A[s].enabled);
			// The next instruction does not show until 2 s after the press.
			Host.Frame(1.9f);
			Assert.Equal(last, Ins.text);
		}
		Assert.Equal("This is Your\n\nMoney", last);
		// The button reads FINISH, while its localize term is FINISHED.
		Assert.True(Nxt.text == "FINISH" && Term(Nxt) == "FINISHED");
		T.GoNext();
		Host.Frame();
		Restored();
	}

	[Fact]
	public void OtherLanguageGetsTheSingleLineText()
	{
		PlayerPrefs.SetInt("LanguageSelected", 1);
		Host.Frame();
		Host.Frame(1.5f);
		Assert.True(Ins.text == "Use This For Movement." && Term(Ins) == Ins.text);
	}

	[Fact]
	public void SkipRestoresControlsAndDropsThePendingStep()
	{
		Host.Frame();
		Host.Frame(1.5f);
		J.Press();
		Host.Frame();
		T.SkipTraining();
		// After 3 s the step that was pending when the tutorial was skipped still has not
		// appeared, so A[1] stays off.
		Host.Frame(3f);
		Restored();
		Assert.False(A[1].enabled);
	}

	[Fact]
	public void TrainingTurningNonZeroStopsPendingSteps()
	{
		Host.Frame();
		// Saving Training as 1 during the wait stops the tutorial before its first step shows.
		PlayerPrefs.SetInt("Training", 1);
		Host.Frame(2f);
		Assert.False(T.Dup_CF.activeSelf || T.InstructionWindow.activeSelf || A[0].enabled);
	}
}
