// Stand-in for UnityEngine's attributes, enums and small static services (Screen, Cursor, QualitySettings, SystemInfo, Resources, GUI).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	[Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum Space { World, Self }

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		static readonly Resolution[] list = {
			new Resolution { width = 1024, height = 768 },
			new Resolution { width = 1280, height = 720 },
			new Resolution { width = 1920, height = 1080 },
		};
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; } = true;
		public static bool lockCursor { get; set; }
		public static Resolution[] resolutions { get { return (Resolution[])list.Clone(); } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		/// The last SetCursor call (recorded only).
		public static Texture2D texture { get; private set; }
		public static Vector2 hotspot { get; private set; }
		public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; Cursor.hotspot = hotspot; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class SystemInfo
	{
		/// This machine's memory in MB; the host may set it.
		public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	public static class Resources
	{
		/// Every live object of the type, inactive ones too, as an array of that type.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			Object[] found = Object.AllObjects().Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	/// Immediate-mode GUI: draws nothing; a button answers true once, in the OnGUI pass after the host clicked its text.
	public static class GUI
	{
		static string pending, clicked;
		/// Host API: the button with this text is clicked in the next frame's OnGUI pass.
		public static void Click(string text) { pending = text; }
		internal static void BeginPass() { clicked = pending; pending = null; }
		public static bool Button(Rect position, string text)
		{
			if (text != clicked) return false;
			clicked = null;
			return true;
		}
		public static void Label(Rect position, string text) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// Placeholder so that `using UnityEngine.SocialPlatforms;` resolves; the game uses none of its types.
	static class Placeholder { }
}
