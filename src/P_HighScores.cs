/*
 * High-score panel: GetScores requests the top ten scores for the level picked in the popup list.
 * A placeholder row shows until a callback replaces the status text and, on success, the name and
 * score columns.
 */
using System;
using System.Linq;
using UnityEngine;

public class P_HighScores : GuiBMB<P_HighScores>
{
	[Tooltip("This is the Labels required for the highscores, you will find them attached to this object in the hierarchy")]
	public UILabel hsUser;
	
	[Tooltip("This is the Labels required for the highscores, you will find them attached to this object in the hierarchy")]
	public UILabel hsScoreLabel;
	
	[Tooltip("This is the Labels required for the highscores, you will find them attached to this object in the hierarchy")]
	public UILabel hsLevelNum;
	
	[Tooltip("This is the label that will return the state of the post scores or get scores, it will return failure or non failure")]
	public UILabel _statusLabel;
	
	[Tooltip("This is the list of levels the player can check highscores on")]
	public UIPopupList levels;

	private int levelSelected = 0;

	public void GetStringToInt(string levelNum)
	{
		levelSelected = int.Parse(levelNum);
	}
	
	private void Start()
	{
		// Preselects the level that P_Levels loaded last.
		levels.value = BMBSingleton<P_Levels>.I.lastLevelPlayed.ToString();
	}
	
	public void GetScores()
	{
		// The popup value must be a plain integer, or int.Parse throws before the request goes
		// out.
		hsLevelNum.text = " Level " + int.Parse(levels.value);
		GetStringToInt(levels.value);
        BMBSingleton<BratalinAPI>.I.GetHighscores(levelSelected, 10, GetSuccess, GetFailed);
        DisplayHighscores(new HighScore[]
                          {
                                new HighScore("...", 0),
                          });
        _statusLabel.text = "Getting awesome highscores...";
	}

    private void GetSuccess(HighScore[] hs)
    {
        DateTime now = DateTime.Now;
        // Only seconds are zero-padded: 9:05:07 shows as 9.5.07.
        _statusLabel.text = "Refreshed highscores at " + now.Hour + "." + now.Minute + "." + now.Second.ToString("00");

        DisplayHighscores(hs);
    }

    private void GetFailed(Exception e)
    {
        // The exception is not shown, and the columns keep the placeholder row.
        _statusLabel.text = "We couldn't fetch the highscores for you.\nThere may not be any scores posted.";
    }

    private void DisplayHighscores(HighScore[] highScores)
    {
        var hex = Color.white.Hex();

        // Aggregate starts from a header line plus the text from Color.white.Hex() and appends one
        // line per entry, in the order received.
        hsUser.text = highScores.Aggregate("Player ------\n" + hex, (current, highScore) => current + highScore.User + "\n");
        hsScoreLabel.text = highScores.Aggregate("------ Score\n" + hex, (current, highScore) => current + highScore.Score + "\n");
    }
	
	private void Back()
	{
		BMBSingleton<GuiManager>.I.GoBack();
		BMBSingleton<GMWAnalytics>.I.OnMainMenu();
	}
}
