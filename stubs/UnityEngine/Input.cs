// Stand-in for UnityEngine's Input: state that the host sets (keys, buttons, axes, mouse; no touches).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, Insert, Home, End, PageUp, PageDown,
		UpArrow, DownArrow, RightArrow, LeftArrow, KeypadEnter,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, LeftWindows, RightWindows,
		Mouse0, Mouse1, Mouse2,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public float deltaTime;
	}

	/// Names are matched without case and spaces: KeyCode.LeftShift, "left shift" and "LeftShift" are one key;
	/// buttons go by their names ("Fire2"), mouse buttons are "Mouse0".."Mouse2".
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), downEdge = new HashSet<string>(), upEdge = new HashSet<string>();
		static readonly HashSet<string> pendingDown = new HashSet<string>(), pendingUp = new HashSet<string>();
		static readonly HashSet<string> pressPending = new HashSet<string>(), releaseNext = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		static string N(string name) { return name.Replace(" ", "").ToLowerInvariant(); }
		static string N(KeyCode k) { return N(k.ToString()); }
		static string M(int button) { return "mouse" + button; }

		// ---- host API ----
		/// Down during the next frame only (up edge the frame after).
		public static void Press(string name) { string n = N(name); pendingDown.Add(n); pressPending.Add(n); }
		/// Held from the next frame until Hold(name, false); the up edge comes on the frame after the release.
		public static void Hold(string name, bool down)
		{
			string n = N(name);
			if (down) { pendingDown.Add(n); pressPending.Remove(n); }
			else pendingUp.Add(n);
		}
		/// The axis keeps this value until set again.
		public static void SetAxis(string name, float value) { axes[N(name)] = value; }
		public static void SetMousePosition(Vector3 p) { mousePosition = p; }
		public static void Reset()
		{
			held.Clear(); downEdge.Clear(); upEdge.Clear(); pendingDown.Clear(); pendingUp.Clear();
			pressPending.Clear(); releaseNext.Clear(); axes.Clear(); mousePosition = Vector3.zero;
		}
		/// Called by the core at the start of every frame: moves the pending edges into this frame's state.
		internal static void NextFrame()
		{
			downEdge.Clear(); upEdge.Clear();
			foreach (string n in releaseNext) { held.Remove(n); upEdge.Add(n); }
			releaseNext.Clear();
			foreach (string n in pendingUp) if (held.Remove(n)) upEdge.Add(n);
			pendingUp.Clear();
			foreach (string n in pendingDown)
			{
				held.Add(n); downEdge.Add(n);
				if (pressPending.Contains(n)) releaseNext.Add(n);
			}
			pendingDown.Clear(); pressPending.Clear();
		}

		// ---- engine API ----
		public static Vector3 mousePosition { get; set; }
		public static bool simulateMouseWithTouches { get; set; } = true; // the engine's default
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index", "Index out of bounds."); }

		public static bool GetKey(KeyCode key) { return held.Contains(N(key)); }
		public static bool GetKeyDown(KeyCode key) { return downEdge.Contains(N(key)); }
		public static bool GetKeyUp(KeyCode key) { return upEdge.Contains(N(key)); }
		public static bool GetButtonDown(string name) { return downEdge.Contains(N(name)); }
		public static bool GetButtonUp(string name) { return upEdge.Contains(N(name)); }
		public static bool GetMouseButton(int button) { return held.Contains(M(button)); }
		public static bool GetMouseButtonDown(int button) { return downEdge.Contains(M(button)); }
		public static bool GetMouseButtonUp(int button) { return upEdge.Contains(M(button)); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(N(name), out v) ? v : 0f; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
	}
}
