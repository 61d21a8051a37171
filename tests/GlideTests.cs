/*
 * Checks the gliding fall, the rope pull and several trigger-driven helpers on the objects
 * PlayerRig's Build() creates. Fly() drops P from a height above a wide ground box with C.Grounded
 * false and runs 1.2 s; Ended() and None() hold the checks for a finished glide and for a fall
 * that never became one. The last four tests build their own components without Build().
 */
using Opsive.ThirdPersonController;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class GlideTests : PlayerRig
{
	BoxCollider ground;

	/// <summary>
	/// Actual_Far 500 is the Cm.far a finished glide returns to; the 999-wide box catches the fall
	/// wherever it drifts.
	/// </summary>
	void Fly(float y = 50)
	{
		Build(); Fall_Down.Actual_Far = 500;
		ground = Add<BoxCollider>("ground"); ground.size = new Vector3(999, 1, 999);
		P.transform.position = new Vector3(0, y, 0); C.Grounded = false;
		Host.Run(1.2f);
	}

	/// <summary>
	/// A fall that did not glide leaves Cm.far at 1000.
	/// </summary>
	void None() { Host.Run(1.2f); Equal(1000f, Cm.far); }

	void Ended()
	{
		// A finished glide re-enables ability 0, stops ability 12, sets Cm.far back to 500 and
		// B.drag to 1.
		True(!F.RunAutomatic && C.Abilities[0].enabled && !C.Abilities[12].IsActive && Cm.far == 500 && B.drag == 1);
	}

	[Fact]
	public void LongFallGlidesForwardUntilLanding()
	{
		Fly();
		var cf = F.Extra_Stuffs_CF2[0];
		// Gliding raises Cm.far to 530, swaps ability 0 for ability 12 and disables the first
		// extra control's touch button.
		True(F.RunAutomatic && Cm.far == 530 && !C.Abilities[0].enabled && C.Abilities[12].IsActive);
		True(F.SpeedMotion.activeSelf && F.MySound.isPlaying && !cf.GetComponent<ControlFreak2.TouchButton>().enabled);
		// The glide carries P 30 units along z per second.
		float z = P.transform.position.z; Host.Run(1);
		Equal(30f, P.transform.position.z - z, 3);
		// Landing starts ability 13, which ends within half a second.
		C.Grounded = true; Host.Frame();
		Ended();
		True(!F.SpeedMotion.activeSelf && C.Abilities[13].IsActive && cf.GetComponent<ControlFreak2.TouchButton>().enabled);
		Host.Run(0.5f);
		True(!C.Abilities[13].IsActive && cf.activeSelf);
		Host.Run(0.6f);
		Ended(); False(F.FlyPose);
	}

	[Fact]
	public void NoGlideCasesAndAnchor()
	{
		// From 20 units up no glide starts; from 50 it is blocked by a layer 23 ground, by ability
		// 6 running, by the rope pulling and by being grounded.
		Fly(20);
		Equal(1000f, Cm.far);
		P.transform.position = new Vector3(0, 50, 0); ground.gameObject.layer = 23; None();
		ground.gameObject.layer = 0; C.Abilities[6].StartAbility(); None();
		// Starting ability 6 also sets ClimbRunn to 10.
		Equal(10, PlayerPrefs.GetInt("ClimbRunn"));
		C.Abilities[6].StopAbility(true); R.enabled = false; Throw_Rope.allow_to_move = true; None();
		Throw_Rope.allow_to_move = false; C.Grounded = true; None();
		Equal(-0.98f, F.EmptyObj.localPosition.z);
		// Gun_Active moves EmptyObj from z -0.98 to (0, 0.97, 0.4).
		G.Gun_Active = true; Host.Frame();
		Equal(new Vector3(0, 0.97f, 0.4f), F.EmptyObj.localPosition);
	}

	[Fact]
	public void GlideEndsOnContact()
	{
		Fly();
		R.SpeedMotion.SetActive(true);
		// A layer 9 trigger leaves the glide going; layer 23 ends it and turns both SpeedMotion
		// objects off.
		P.SendMessage("OnTriggerStay", Col("Untagged", 9));
		True(F.RunAutomatic);
		P.SendMessage("OnTriggerStay", Col("Untagged", 23));
		Ended();
		False(F.SpeedMotion.activeSelf || R.SpeedMotion.activeSelf);
		// Landing and falling again restarts the glide, which a collision with a plain object then
		// ends.
		C.Grounded = true; Host.Frame(); C.Grounded = false; Host.Run(1.2f);
		True(F.RunAutomatic);
		P.SendMessage("OnCollisionStay", new Collision(Obj("car")));
		Ended();
	}

	[Fact]
	public void RopePullsPlayerToCameraHit()
	{
		Build();
		var wall = Add<BoxCollider>("wall"); wall.size = new Vector3(20, 20, 1);
		wall.transform.position = new Vector3(0, 0, 100); wall.gameObject.layer = 23; wall.gameObject.SetActive(false);
		Cm.gameObject.AddComponent<RayCast_Camera>();
		var rope = Obj("rope", P); rope.AddComponent<Real_Rope>(); var mesh = rope.AddComponent<MeshRenderer>();
		Btn("ThrowRope"); Btn("ThrowRope", false);
		// With the wall inactive the throw hits nothing and no pull starts.
		False(Throw_Rope.allow_to_move);
		wall.gameObject.SetActive(true); Host.Frame(); Btn("ThrowRope");
		True(Throw_Rope.allow_to_move && R.SpeedMotion.activeSelf && mesh.enabled);
		Host.Run(0.2f);
		float z = rope.transform.localScale.z;
		// The rope grows past 9 in 0.2 s and shrinks once it touches the wall.
		True(z > 9);
		rope.SendMessage("OnTriggerEnter", wall); Host.Frame();
		True(rope.transform.localScale.z < z);
		Host.Run(3);
		False(Throw_Rope.allow_to_move || R.SpeedMotion.activeSelf || mesh.enabled);
		// The wall's near face is at z 99.5, and P ends one to two units from that point.
		InRange(Vector3.Distance(P.transform.position, new Vector3(0, 0, 99.5f)), 1, 2);
	}

	[Fact]
	public void WallExitResetsAnchor()
	{
		var w = Add<Character_WallProtect>(); w.AnchorObj = Obj("a").transform; Host.Frame();
		var far = new Vector3(0, 3, 3);
		// A layer 9 exit, or any exit while disabled, leaves the anchor; a layer 5 exit resets it
		// to (0, 0.97, -0.98).
		w.AnchorObj.localPosition = far; w.SendMessage("OnTriggerExit", Col("Untagged", 9));
		Equal(far, w.AnchorObj.localPosition);
		w.enabled = false; w.SendMessage("OnTriggerExit", Col("Untagged", 0));
		Equal(far, w.AnchorObj.localPosition);
		w.enabled = true; w.SendMessage("OnTriggerExit", Col("Untagged", 5));
		Equal(new Vector3(0, 0.97f, -0.98f), w.AnchorObj.localPosition);
	}

	[Fact]
	public void ClimbTopRaisedInsideRestoredAfter()
	{
		var t = Add<Check_Trigger>(); t.MaxHeight = 4;
		var c = t.my_Climbable_Object = Add<ClimbableObject>(); c.m_TopDismountOffset = 1;
		Host.Frame();
		var p = Col("Player");
		// Inside, the top offset becomes MaxHeight 4; after the exit it holds past 2.4 s and is
		// back to 1 by 2.6 s.
		t.SendMessage("OnTriggerStay", p);
		Equal(4f, c.m_TopDismountOffset);
		t.SendMessage("OnTriggerExit", p); Host.Run(2.4f);
		Equal(4f, c.m_TopDismountOffset);
		Host.Run(0.2f);
		Equal(1f, c.m_TopDismountOffset);
	}

	[Fact]
	public void WaterSwitchesAbilities()
	{
		var w = Add<Water_Identified>();
		var c = Add<RigidbodyCharacterController>(); var rb = c.gameObject.AddComponent<Rigidbody>();
		var body = Col("Player", 5); body.transform.SetParent(c.transform);
		var feet = Col("Player", 0); feet.transform.SetParent(c.transform);
		Host.Frame();
		c.Abilities[5].enabled = false; rb.velocity = Vector3.down;
		// The layer 0 feet change nothing; the layer 5 body turns ability 5 on, abilities 0 and 1
		// off and stops the Rigidbody, and leaving undoes it.
		w.SendMessage("OnTriggerStay", feet);
		False(c.Abilities[5].enabled);
		w.SendMessage("OnTriggerStay", body);
		True(c.Abilities[5].enabled && !c.Abilities[1].enabled && !c.Abilities[0].enabled && rb.velocity == Vector3.zero);
		c.Abilities[5].StartAbility(); w.SendMessage("OnTriggerExit", body);
		False(c.Abilities[5].enabled || c.Abilities[5].IsActive);
		True(c.Abilities[1].enabled && c.Abilities[0].enabled);
	}
}
