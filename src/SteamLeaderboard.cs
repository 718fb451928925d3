/*
 * Wraps Steam leaderboards through Steamworks.NET behind a scene singleton. Five find-result
 * callbacks each store the leaderboard handle for their own slot when Steam reports the board as
 * found, and the upload callback logs the reply Steam returns. Start waits 0.2 seconds before
 * checking that Steamworks is switched on and initialized, and UploadLeaderboard makes the same
 * check. ShowLeaderboard opens the Steam overlay on a fixed web page.
 */
using UnityEngine;
using System.Collections;
using Steamworks;

public class SteamLeaderboard : MonoBehaviour
{
	static SteamLeaderboard instance;
	/// <summary>
	/// Returns the cached instance or the first one found in the scene; nothing in this class
	/// assigns the field otherwise.
	/// </summary>
	static public SteamLeaderboard Instance()
	{
		if (instance !=null) return (instance);
		
		instance = FindObjectOfType(typeof(SteamLeaderboard)) as SteamLeaderboard;
		return instance;
	}

	//Leaderboards
	private SteamLeaderboard_t m_SteamLeaderboard00;
	/// <summary>
	/// Handle slots 00 to 04 stay at their default value until the find-result callback with the
	/// same number stores a found board.
	/// </summary>
	private SteamLeaderboard_t m_SteamLeaderboard01;
	private SteamLeaderboard_t m_SteamLeaderboard02;
	private SteamLeaderboard_t m_SteamLeaderboard03;
	private SteamLeaderboard_t m_SteamLeaderboard04;
	private SteamLeaderboardEntries_t m_SteamLeaderboardEntries;

	/// <summary>
	/// Call-result holders typed for find and upload replies; their callback signatures match the
	/// OnLeaderboard methods below.
	/// </summary>
	private Steamworks.CallResult<LeaderboardFindResult_t> LeaderboardFindResult00;
	private Steamworks.CallResult<LeaderboardFindResult_t> LeaderboardFindResult01;
	private Steamworks.CallResult<LeaderboardFindResult_t> LeaderboardFindResult02;
	private Steamworks.CallResult<LeaderboardFindResult_t> LeaderboardFindResult03;
	private Steamworks.CallResult<LeaderboardFindResult_t> LeaderboardFindResult04;
	private Steamworks.CallResult<LeaderboardScoreUploaded_t> LeaderboardScoreUploaded;

	SteamAPICall_t handleLeader00;
	SteamAPICall_t handleLeader01;
	SteamAPICall_t handleLeader02;
	SteamAPICall_t handleLeader03;
	SteamAPICall_t handleLeader04;

	/// <summary>
	/// Yields for 0.2 seconds before testing SteamManager, so the check isn't made on the first
	/// frame.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.2f);
		
		if(SteamManager.s_instance.isSteamworksOn && SteamManager.Initialized) {
		}
	}

	/// <summary>
	/// Guarded by the same switched-on and initialized check as Start.
	/// </summary>
	public void UploadLeaderboard(string leaderboardName, int score)
	{
		if(SteamManager.s_instance.isSteamworksOn && SteamManager.Initialized) {
		}
	}

	#region leaderboards
	/// <summary>
	/// Logs the callback id, the success flag, the board handle, the score, whether the score
	/// changed, and the new and previous global rank.
	/// </summary>
	private void OnLeaderboardScoreUploaded(LeaderboardScoreUploaded_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardScoreUploaded_t.k_iCallback + 
		          " - LeaderboardScoreUploaded] - " + pCallback.m_bSuccess + " -- " + pCallback.m_hSteamLeaderboard + " -- " + 
		          pCallback.m_nScore + " -- " + pCallback.m_bScoreChanged + " -- " + pCallback.m_nGlobalRankNew + " -- " + 
		          pCallback.m_nGlobalRankPrevious);
	}

	/// <summary>
	/// Stores the handle in slot 00 only when m_bLeaderboardFound is non-zero; otherwise the slot
	/// keeps its earlier value. The callbacks for slots 01 to 04 follow the same rule.
	/// </summary>
	private void OnLeaderboardFindResult00(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);        
		if (pCallback.m_bLeaderboardFound != 0)
		{
			m_SteamLeaderboard00 = pCallback.m_hSteamLeaderboard;
		}
	}

	private void OnLeaderboardFindResult01(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);        
		if (pCallback.m_bLeaderboardFound != 0)
		{
			m_SteamLeaderboard01 = pCallback.m_hSteamLeaderboard;
		}
	}

	private void OnLeaderboardFindResult02(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);        
		if (pCallback.m_bLeaderboardFound != 0)
		{
			m_SteamLeaderboard02 = pCallback.m_hSteamLeaderboard;
		}
	}

	private void OnLeaderboardFindResult03(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);        
		if (pCallback.m_bLeaderboardFound != 0)
		{
			m_SteamLeaderboard03 = pCallback.m_hSteamLeaderboard;
		}
	}

	private void OnLeaderboardFindResult04(LeaderboardFindResult_t pCallback, bool bIOFailure)
	{
		Debug.Log("[" + LeaderboardFindResult_t.k_iCallback + " - LeaderboardFindResult] - " + pCallback.m_hSteamLeaderboard + " -- " + pCallback.m_bLeaderboardFound);        
		if (pCallback.m_bLeaderboardFound != 0)
		{
			m_SteamLeaderboard04 = pCallback.m_hSteamLeaderboard;
		}
	}

	/// <summary>
	/// Opens the Steam overlay on a fixed community web page.
	/// </summary>
	public void ShowLeaderboard()
	{
		Debug.Log ("Show leaderboard");
		SteamFriends.ActivateGameOverlayToWebPage("http://steamcommunity.com/stats/YOUR_STEAM_APP_ID/achievements/");
	}
	#endregion
}
