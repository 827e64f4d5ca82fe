using UnityEngine;

/// <summary>
/// Sends one design event for each menu action, named after it.
/// </summary>
public class GMWAnalytics : BMBSingleton<GMWAnalytics>
{
	public void OnMainMenu()
	{
		GA.API.Design.NewEvent("OnMainMenu");
	}

	public void Difficulty(P_Difficulty.Difficulty difficulty)
	{
		GA.API.Design.NewEvent("Difficulty:" + difficulty);
	}

	public void OnRestart()
	{
		GA.API.Design.NewEvent("OnRestart");
	}

	public void OnLevelSelectionMenu()
	{
		GA.API.Design.NewEvent("OnLevelSelectionMenu");
	}

	/// <summary>
	/// Reports the seconds spent in the level as the event's value.
	/// </summary>
	public void OnLevelCompleted()
	{
		GA.API.Design.NewEvent("OnLevelCompleted", BMBSingleton<MinuteCounter>.I.analyticsTimer);
	}

	public void OnHowToPlayPressed()
	{
		GA.API.Design.NewEvent("OnHowToPlayPressed");
	}

	public void OnOptionsPressed()
	{
		GA.API.Design.NewEvent("OnOptionsPressed");
	}

	public void OnCreditsPressed()
	{
		GA.API.Design.NewEvent("OnCreditsPressed");
	}

	public void OnViewHighscores()
	{
		GA.API.Design.NewEvent("OnViewHighscores");
	}
}
