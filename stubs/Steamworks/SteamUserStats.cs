// Stand-in for Steamworks.NET's SteamUserStats and its leaderboard types: achievements, stats and leaderboards kept in memory; the local user is CSteamID 1.
using System.Collections.Generic;

namespace Steamworks
{
	public struct CSteamID { public ulong m_SteamID; public CSteamID(ulong id) { m_SteamID = id; } public override string ToString() { return m_SteamID.ToString(); } }
	public struct SteamLeaderboard_t { public ulong m_SteamLeaderboard; public SteamLeaderboard_t(ulong v) { m_SteamLeaderboard = v; } public override string ToString() { return m_SteamLeaderboard.ToString(); } }
	public struct SteamLeaderboardEntries_t { public ulong m_SteamLeaderboardEntries; public SteamLeaderboardEntries_t(ulong v) { m_SteamLeaderboardEntries = v; } public override string ToString() { return m_SteamLeaderboardEntries.ToString(); } }

	public enum ELeaderboardSortMethod { k_ELeaderboardSortMethodNone, k_ELeaderboardSortMethodAscending, k_ELeaderboardSortMethodDescending }
	public enum ELeaderboardDisplayType { k_ELeaderboardDisplayTypeNone, k_ELeaderboardDisplayTypeNumeric, k_ELeaderboardDisplayTypeTimeSeconds, k_ELeaderboardDisplayTypeTimeMilliSeconds }
	public enum ELeaderboardUploadScoreMethod { k_ELeaderboardUploadScoreMethodNone, k_ELeaderboardUploadScoreMethodKeepBest, k_ELeaderboardUploadScoreMethodForceUpdate }
	public enum ELeaderboardDataRequest { k_ELeaderboardDataRequestGlobal, k_ELeaderboardDataRequestGlobalAroundUser, k_ELeaderboardDataRequestFriends, k_ELeaderboardDataRequestUsers }

	public struct LeaderboardFindResult_t
	{
		public const int k_iCallback = 1104;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public byte m_bLeaderboardFound;
	}

	public struct LeaderboardScoresDownloaded_t
	{
		public const int k_iCallback = 1105;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
		public int m_cEntryCount;
	}

	public struct LeaderboardScoreUploaded_t
	{
		public const int k_iCallback = 1106;
		public byte m_bSuccess;
		public SteamLeaderboard_t m_hSteamLeaderboard;
		public int m_nScore;
		public byte m_bScoreChanged;
		public int m_nGlobalRankNew;
		public int m_nGlobalRankPrevious;
	}

	public struct LeaderboardEntry_t
	{
		public CSteamID m_steamIDUser;
		public int m_nGlobalRank;
		public int m_nScore;
		public int m_cDetails;
	}

	public static class SteamUserStats
	{
		/// One leaderboard: its sort order and each user's score.
		public class Leaderboard
		{
			public string name;
			public ELeaderboardSortMethod sortMethod;
			public readonly Dictionary<ulong, int> scores = new Dictionary<ulong, int>();
			public List<KeyValuePair<ulong, int>> Ranked()
			{
				var l = new List<KeyValuePair<ulong, int>>(scores);
				l.Sort((a, b) => sortMethod == ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending ? a.Value.CompareTo(b.Value) : b.Value.CompareTo(a.Value));
				return l;
			}
			public int RankOf(ulong user) { return Ranked().FindIndex(p => p.Key == user) + 1; }
		}

		public const ulong LocalUser = 1;
		/// The unlocked achievements, the stats and the leaderboards (handle = index + 1); tests may read or clear them.
		public static readonly HashSet<string> achievements = new HashSet<string>();
		public static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
		public static readonly List<Leaderboard> leaderboards = new List<Leaderboard>();
		static readonly List<LeaderboardEntry_t[]> downloads = new List<LeaderboardEntry_t[]>();

		/// <summary>
		/// Both return true and post no callback here. In Steam they run asynchronously and report
		/// through the UserStatsReceived_t and UserStatsStored_t callbacks.
		/// </summary>
		public static bool RequestCurrentStats() { return true; }
		public static bool StoreStats() { return true; }
		/// <summary>
		/// Any name is accepted and unlocked here. Steam returns false for an achievement the app
		/// does not define.
		/// </summary>
		public static bool SetAchievement(string pchName) { achievements.Add(pchName); return true; }
		public static bool GetAchievement(string pchName, out bool pbAchieved) { pbAchieved = achievements.Contains(pchName); return true; }
		public static bool ClearAchievement(string pchName) { achievements.Remove(pchName); return true; }
		public static bool SetStat(string pchName, int nData) { stats[pchName] = nData; return true; }
		public static bool GetStat(string pchName, out int pData) { return stats.TryGetValue(pchName, out pData); }

		static Leaderboard Board(SteamLeaderboard_t h)
		{
			int i = (int)h.m_SteamLeaderboard - 1;
			return i >= 0 && i < leaderboards.Count ? leaderboards[i] : null;
		}

		public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
		{
			int i = leaderboards.FindIndex(b => b.name == pchLeaderboardName);
			return SteamAPI.Queue(new LeaderboardFindResult_t { m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)(i + 1)), m_bLeaderboardFound = (byte)(i >= 0 ? 1 : 0) });
		}

		public static SteamAPICall_t FindOrCreateLeaderboard(string pchLeaderboardName, ELeaderboardSortMethod eLeaderboardSortMethod, ELeaderboardDisplayType eLeaderboardDisplayType)
		{
			if (!leaderboards.Exists(b => b.name == pchLeaderboardName))
				leaderboards.Add(new Leaderboard { name = pchLeaderboardName, sortMethod = eLeaderboardSortMethod });
			return FindLeaderboard(pchLeaderboardName);
		}

		/// KeepBest keeps the better of the old and new score (by the board's sort order); ForceUpdate always writes.
		public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
		{
			Leaderboard b = Board(hSteamLeaderboard);
			// pScoreDetails and cScoreDetailsCount are ignored here, whereas Steam stores those
			// details with the score.
			var r = new LeaderboardScoreUploaded_t { m_hSteamLeaderboard = hSteamLeaderboard, m_nScore = nScore };
			if (b != null)
			{
				r.m_bSuccess = 1;
				r.m_nGlobalRankPrevious = b.RankOf(LocalUser);
				bool had = b.scores.TryGetValue(LocalUser, out int old);
				bool better = b.sortMethod == ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending ? nScore < old : nScore > old;
				if (!had || better || eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate)
				{
					r.m_bScoreChanged = (byte)(!had || old != nScore ? 1 : 0);
					b.scores[LocalUser] = nScore;
				}
				r.m_nGlobalRankNew = b.RankOf(LocalUser);
			}
			return SteamAPI.Queue(r);
		}

		/// Global: ranks nRangeStart..nRangeEnd (from 1); any other request: every entry.
		public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
		{
			Leaderboard b = Board(hSteamLeaderboard);
			var entries = new List<LeaderboardEntry_t>();
			if (b != null)
			{
				List<KeyValuePair<ulong, int>> ranked = b.Ranked();
				// Any request other than Global returns every entry here. Steam takes
				// GlobalAroundUser's range as offsets around the user's rank, and Friends as the
				// user's friends only.
				for (int i = 0; i < ranked.Count; i++)
					if (eLeaderboardDataRequest != ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal || (i + 1 >= nRangeStart && i + 1 <= nRangeEnd))
						entries.Add(new LeaderboardEntry_t { m_steamIDUser = new CSteamID(ranked[i].Key), m_nGlobalRank = i + 1, m_nScore = ranked[i].Value });
			}
			downloads.Add(entries.ToArray());
			return SteamAPI.Queue(new LeaderboardScoresDownloaded_t { m_hSteamLeaderboard = hSteamLeaderboard, m_hSteamLeaderboardEntries = new SteamLeaderboardEntries_t((ulong)downloads.Count), m_cEntryCount = entries.Count });
		}

		public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
		{
			// pDetails and cDetailsMax are ignored here, and m_cDetails stays 0. Steam copies up
			// to cDetailsMax stored details into pDetails.
			pLeaderboardEntry = default(LeaderboardEntry_t);
			int d = (int)hSteamLeaderboardEntries.m_SteamLeaderboardEntries - 1;
			if (d < 0 || d >= downloads.Count || index < 0 || index >= downloads[d].Length) return false;
			pLeaderboardEntry = downloads[d][index];
			return true;
		}
	}
}
