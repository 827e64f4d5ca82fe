/*
 * Pause menu: Continue unpauses through the player; MainMenu shows the main menu, disables the
 * player, resets the game and clears the paused flag.
 */
using UnityEngine;

public class P_PauseMenu : GuiBMB<P_PauseMenu>
{
	public void Continue()
	{
		BMBSingleton<ReferenceManager>.I.player.UnPauseGame();
	}
	
	public void MainMenu()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_MainMenu>.PT);
		BMBSingleton<GameManager>.I.DisablePlayer();
		BMBSingleton<GameManager>.I.GetGameReady();
		BMBSingleton<ReferenceManager>.I.player.paused = false;
	}
}
