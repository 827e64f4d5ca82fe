/*
 * Screen shown after the last level; MainMenu switches to the main menu and reports it to
 * analytics.
 */
using UnityEngine;

public class P_GameCompletedScreen : GuiBMB<P_GameCompletedScreen>
{
	public void MainMenu()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_MainMenu>.PT);
		BMBSingleton<GMWAnalytics>.I.OnMainMenu();
	}
}
