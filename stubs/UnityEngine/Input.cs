// Stand-in of Unity's engine: Input, read from what the host holds (keys, buttons, mouse buttons, axes), and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		// Held keys (KeyCode, mouse buttons as Mouse0..Mouse6) and buttons (string); now/before are the snapshots of this frame and the last.
		internal static HashSet<object> held = new HashSet<object>(), now = new HashSet<object>(), before = new HashSet<object>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Snapshot()
		{
			before = now;
			now = new HashSet<object>(held);
		}

		static bool Down(object input) { return now.Contains(input) && !before.Contains(input); }

		internal static bool WentDown(bool mouse)
		{
			foreach (object input in now)
				if (!before.Contains(input) && (input is KeyCode k && k >= KeyCode.Mouse0 && k <= KeyCode.Mouse6) == mouse)
					return true;
			return false;
		}

		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Down(key); }
		/// <summary>
		/// An undefined button name gives false here, where Unity throws.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return Down(buttonName); }
		public static bool GetMouseButtonDown(int button) { return Down(KeyCode.Mouse0 + button); }
		public static bool anyKey { get { return now.Count > 0; } }
		public static bool anyKeyDown { get { return WentDown(false) || WentDown(true); } }

		public static float GetAxis(string axisName)
		{
			// A value set with SetAxis is read at once, not from the frame's snapshot; a held
			// button of that name gives 1, and nothing is smoothed as Unity's GetAxis does.
			return axes.TryGetValue(axisName, out float value) ? value : now.Contains(axisName) ? 1f : 0f;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6,
		JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13,
		JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
		Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5, Joystick1Button6,
		Joystick1Button7, Joystick1Button8, Joystick1Button9, Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13,
		Joystick1Button14, Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19
	}
}
