using UnityEngine;

public class GameManager : BMBSingleton<GameManager>
{
	/// <summary>
	/// Starts a new round at a score of 0.
	/// </summary>
	public void GetGameReady()
	{
		BMBSingleton<ReferenceManager>.I.scoreSystem.roundScore = 0;
	}

	public void EnablePlayer()
	{
		BMBSingleton<ReferenceManager>.I.carControl.readUserInput = true;
	}

	public void DisablePlayer()
	{
		BMBSingleton<ReferenceManager>.I.carControl.DisableUserInput();
		BMBSingleton<ReferenceManager>.I.player.inGame = false;
	}
}
