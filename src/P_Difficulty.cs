/*
 * Difficulty buttons: each records the choice and switches the level timer on (off for practice).
 * It sets the current level's two star thresholds from their editor defaults, reports the choice
 * to analytics and loads the level picked earlier in level select.
 */
using UnityEngine;

public class P_Difficulty : GuiBMB<P_Difficulty>
{
	[Tooltip("This is the difficulty the player will select, this determines the time required for stars look in the code you will see four methods and see how it was done")]
	public Difficulty SelectedDifficulty;
	
	public enum Difficulty
	{
		Easy,
		Medium,
		Hard,
		Practise
	}
	
	private void Easy()
	{
		SelectedDifficulty = Difficulty.Easy;
		BMBSingleton<MinuteCounter>.I.canCount = true;
		
		// Easy uses 80% of the defaults, so 50 becomes 40; starting from the cached defaults means
		// picking Easy twice still gives 40, not 32.
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star2Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar2Time * 0.8f;
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star3Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar3Time * 0.8f;
		BMBSingleton<P_Levels>.I.LoadSelectedLevel();
		
		BMBSingleton<GMWAnalytics>.I.Difficulty(Difficulty.Easy);
	}
	
	private void Medium()
	{
		SelectedDifficulty = Difficulty.Medium;
		BMBSingleton<MinuteCounter>.I.canCount = true;
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star2Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar2Time;
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star3Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar3Time;
		BMBSingleton<P_Levels>.I.LoadSelectedLevel();
		BMBSingleton<GMWAnalytics>.I.Difficulty(Difficulty.Medium);
	}
	
	private void Hard()
	{
		SelectedDifficulty = Difficulty.Hard;
		BMBSingleton<MinuteCounter>.I.canCount = true;
		
		// Hard uses 110% of the defaults: 50 becomes 55.
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star2Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar2Time * 1.1f;
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star3Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar3Time * 1.1f;
		
		BMBSingleton<GMWAnalytics>.I.Difficulty(Difficulty.Hard);
		
		BMBSingleton<P_Levels>.I.LoadSelectedLevel();
	}
	
	private void Practice()
	{
		SelectedDifficulty = Difficulty.Practise;
		BMBSingleton<GMWAnalytics>.I.Difficulty(Difficulty.Practise);
		// Practice runs with the level timer stopped and the same thresholds as Medium.
		BMBSingleton<MinuteCounter>.I.canCount = false;
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star2Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar2Time;
		BMBSingleton<P_Levels>.I.CurrentLevelGui.Star3Time = BMBSingleton<P_Levels>.I.CurrentLevelGui.DefaultStar3Time;
		BMBSingleton<P_Levels>.I.LoadSelectedLevel();
	}
}
