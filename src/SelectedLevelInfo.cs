/*
 * Resolves a chosen level's scene name, shows its score and best time in the preview, and stores
 * it so PlaySelectedLevel can load it later.
 */
using UnityEngine;
using System;

public class SelectedLevelInfo : MonoBehaviour {
    public UIButton playButton;
    public LevelPreview levelPreview;
    public string lvlToPlay;
    
    public GameObject leaderBoard;
    public GameObject leaderBoardXbox;

    private void Start(){         
        leaderBoard.SetActive(false);
        leaderBoardXbox.SetActive(false);
    }

    public void LevelToPlay(string lvlName) {
        // In dark mode Level_0101 becomes Level_0101dm, but names starting with Level_05 are left
        // as they are; the preview data is read under the resolved name.
        bool dontSetDarkMode = lvlName.StartsWith("Level_05");

        if (Game_Manager.IsInDarkMode() && !dontSetDarkMode) {
            lvlName += "dm";
        }

        levelPreview.SetLevelPrevData(lvlName, Game_Manager.GetLevelScoreParam(lvlName), Game_Manager.GetBestTime(lvlName));

        lvlToPlay = lvlName;
    }

    public void PlaySelectedLevel() {
        // An empty name only logs a warning.
        if ( lvlToPlay != string.Empty ) {
            Game_Manager.LoadLevel ( lvlToPlay );
            return;
        }

        Debug.LogWarning( "Nie ma wybranego levelu" );
    }

    // leader board
    public void ShowLeaderboard() {
        SteamLeaderboard.Instance().ShowLeaderboard();
    }    
}
