// Plain stand-in for Control Freak 2 (namespace ControlFreak2), written from the calls in src/:
// named buttons read through CF2Input, and the on-screen TouchButton and TouchJoystick.
// For the host (there is no touch screen): CF2Input.SetButton(name, pressed) presses or releases
// a named button; TouchButton.Press() / Release() and TouchJoystick.Press() / Release() do the same
// for a control. A change to a named button made between frames or during a frame shows in the
// next frame, as device input is read at the start of a frame: GetButtonDown / GetButtonUp are
// true for that one frame.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		class ButtonState
		{
			public bool pressed;
			public int changedFrame = -1;
		}

		static readonly Dictionary<string, ButtonState> buttons = new Dictionary<string, ButtonState>();

		// Host: presses (true) or releases (false) the named button.
		public static void SetButton(string name, bool pressed)
		{
			ButtonState state;
			if (!buttons.TryGetValue(name, out state)) buttons[name] = state = new ButtonState();
			if (state.pressed == pressed) return;
			state.pressed = pressed;
			state.changedFrame = Time.frameCount + 1;
		}

		// Host: releases every button silently, e.g. between tests (Host.Reset restarts the frame count).
		public static void Clear()
		{
			buttons.Clear();
		}

		public static bool GetButtonDown(string name)
		{
			ButtonState state;
			return buttons.TryGetValue(name, out state) && state.pressed && state.changedFrame == Time.frameCount;
		}

		public static bool GetButtonUp(string name)
		{
			ButtonState state;
			return buttons.TryGetValue(name, out state) && !state.pressed && state.changedFrame == Time.frameCount;
		}
	}

	// What a touch button and a touch joystick share: a finger is down on it or not.
	public class TouchControl : Behaviour
	{
		bool pressed;

		// True while pressed; a disabled or inactive control is never pressed.
		public bool Pressed()
		{
			return pressed && isActiveAndEnabled;
		}

		// Host: a finger goes down on the control (ignored while it is disabled or inactive).
		public void Press()
		{
			if (isActiveAndEnabled) pressed = true;
		}

		// Host: the finger is lifted.
		public void Release()
		{
			pressed = false;
		}
	}

	public class TouchButton : TouchControl { }

	public class TouchJoystick : TouchControl { }
}
