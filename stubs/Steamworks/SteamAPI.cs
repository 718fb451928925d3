// Stand-in for Steamworks.NET's call plumbing and small interfaces (SteamAPI, CallResult<T>, SteamAPICall_t, SteamApps, SteamFriends): the Steam client is taken as running.
using System.Collections.Generic;

namespace Steamworks
{
	public struct SteamAPICall_t
	{
		public ulong m_SteamAPICall;
		public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);
		public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
		public override string ToString() { return m_SteamAPICall.ToString(); }
	}

	public static class SteamAPI
	{
		static ulong lastCall;
		internal static readonly Dictionary<ulong, object> results = new Dictionary<ulong, object>();
		internal static readonly List<CallResult> waiting = new List<CallResult>();

		/// A new call handle whose result is delivered by the next RunCallbacks.
		internal static SteamAPICall_t Queue(object result)
		{
			SteamAPICall_t h = new SteamAPICall_t(++lastCall);
			results[h.m_SteamAPICall] = result;
			return h;
		}

		/// Delivers the finished calls to the CallResults set on them (SteamManager calls it each frame).
		public static void RunCallbacks()
		{
			foreach (CallResult c in waiting.ToArray()) c.Deliver();
		}
	}

	public abstract class CallResult
	{
		internal abstract void Deliver();
	}

	public sealed class CallResult<T> : CallResult
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);
		APIDispatchDelegate func;
		ulong handle;

		public CallResult(APIDispatchDelegate func = null) { this.func = func; }
		public static CallResult<T> Create(APIDispatchDelegate func = null) { return new CallResult<T>(func); }

		public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
		{
			if (func != null) this.func = func;
			handle = hAPICall.m_SteamAPICall;
			if (!SteamAPI.waiting.Contains(this)) SteamAPI.waiting.Add(this);
		}

		internal override void Deliver()
		{
			if (!SteamAPI.results.TryGetValue(handle, out object r) || !(r is T)) return;
			SteamAPI.results.Remove(handle);
			SteamAPI.waiting.Remove(this);
			if (func != null) func((T)r, false);
		}
	}

	public static class SteamApps
	{
		/// The language the Steam client reports: $STEAM_LANGUAGE, else english (tests set it).
		public static string gameLanguage = System.Environment.GetEnvironmentVariable("STEAM_LANGUAGE") ?? "english";
		public static string GetCurrentGameLanguage() { return gameLanguage; }
	}

	public static class SteamFriends
	{
		/// Every page the game opened in the Steam overlay (none while Steam is not running).
		public static readonly List<string> openedPages = new List<string>();
		public static void ActivateGameOverlayToWebPage(string pchURL)
		{
			if (!SteamManager.Initialized) return;
			openedPages.Add(pchURL);
			UnityEngine.Debug.Log("Steam overlay " + pchURL);
		}
	}
}
