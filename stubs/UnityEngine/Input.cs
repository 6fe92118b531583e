// Stand-in of the engine's input (UnityEngine.Input, KeyCode, Touch): a device whose state the host sets (EngineHost.PressKey ...).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		// held: pressed now; down: pressed this frame; pending*: set by the host, applied at the next frame.
		internal static HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_pendingDown = new HashSet<KeyCode>(), s_pendingUp = new HashSet<KeyCode>();
		internal static HashSet<string> s_buttons = new HashSet<string>(), s_buttonsDown = new HashSet<string>();
		internal static HashSet<string> s_pendingButtonsDown = new HashSet<string>(), s_pendingButtonsUp = new HashSet<string>();
		internal static bool[] s_mouse = new bool[7], s_mouseDown = new bool[7], s_mouseUp = new bool[7], s_pendingMouse = new bool[7];
		internal static string s_inputString = "", s_pendingString = "";
		internal static HashSet<KeyCode> s_typed = new HashSet<KeyCode>();
		static Vector3 s_mousePosition;

		internal static void Reset()
		{
			s_held.Clear(); s_down.Clear(); s_pendingDown.Clear(); s_pendingUp.Clear();
			s_buttons.Clear(); s_buttonsDown.Clear(); s_pendingButtonsDown.Clear(); s_pendingButtonsUp.Clear();
			s_mouse = new bool[7]; s_mouseDown = new bool[7]; s_mouseUp = new bool[7]; s_pendingMouse = new bool[7];
			s_inputString = ""; s_pendingString = ""; s_typed.Clear(); s_mousePosition = Vector3.zero;
		}

		// Applies what the host set since the last frame.
		internal static void BeginFrame()
		{
			s_down.Clear(); s_buttonsDown.Clear();
			foreach (KeyCode k in s_typed) s_held.Remove(k);
			s_typed.Clear();
			foreach (KeyCode k in s_pendingDown) if (s_held.Add(k)) s_down.Add(k);
			foreach (KeyCode k in s_pendingUp) s_held.Remove(k);
			s_pendingDown.Clear(); s_pendingUp.Clear();
			foreach (string b in s_pendingButtonsDown) if (s_buttons.Add(b)) s_buttonsDown.Add(b);
			foreach (string b in s_pendingButtonsUp) s_buttons.Remove(b);
			s_pendingButtonsDown.Clear(); s_pendingButtonsUp.Clear();
			for (int i = 0; i < s_mouse.Length; i++)
			{
				s_mouseDown[i] = !s_mouse[i] && s_pendingMouse[i];
				s_mouseUp[i] = s_mouse[i] && !s_pendingMouse[i];
				s_mouse[i] = s_pendingMouse[i];
			}
			s_inputString = s_pendingString; s_pendingString = "";
			foreach (char c in s_inputString)
			{
				KeyCode k = KeyFor(c);
				if (k != KeyCode.None && s_held.Add(k)) { s_down.Add(k); s_typed.Add(k); }
			}
		}
		internal static KeyCode KeyFor(char c)
		{
			c = char.ToLowerInvariant(c);
			if (c == '\n' || c == '\r') return KeyCode.Return;
			if (c == '\b') return KeyCode.Backspace;
			return c >= ' ' && c <= '~' && Enum.IsDefined(typeof(KeyCode), (int)c) ? (KeyCode)c : KeyCode.None;
		}
		internal static void SetMousePosition(Vector3 p) { s_mousePosition = p; }

		public static bool GetKey(KeyCode key) { return s_held.Contains(key) || MouseKey(key, s_mouse); }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key) || MouseKey(key, s_mouseDown); }
		static bool MouseKey(KeyCode key, bool[] state) { int i = key - KeyCode.Mouse0; return i >= 0 && i < state.Length && state[i]; }

		/// <summary>
		/// An unknown button name gives false in this stub, whereas Unity throws an
		/// ArgumentException for a button that is not defined in the input settings.
		/// </summary>
		public static bool GetButton(string name) { return s_buttons.Contains(name); }
		public static bool GetButtonDown(string name) { return s_buttonsDown.Contains(name); }
		// The host moves no axis.
		public static float GetAxis(string name) { return 0f; }
		/// <summary>
		/// Both axis calls give 0 for any name in this stub, whereas Unity throws an
		/// ArgumentException for an axis that is not defined in the input settings.
		/// </summary>
		public static float GetAxisRaw(string name) { return 0f; }

		public static bool GetMouseButton(int button) { return button >= 0 && button < s_mouse.Length && s_mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < s_mouse.Length && s_mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return button >= 0 && button < s_mouse.Length && s_mouseUp[button]; }
		public static Vector3 mousePosition { get { return s_mousePosition; } }
		public static bool anyKeyDown { get { return s_down.Count > 0 || s_buttonsDown.Count > 0 || Array.IndexOf(s_mouseDown, true) >= 0; } }
		public static string inputString { get { return s_inputString; } }

		// The host makes no touch.
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
		Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
		KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		F13 = 294, F14 = 295, F15 = 296, Numlock = 300, CapsLock = 301, ScrollLock = 302,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
		Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
	}
}
