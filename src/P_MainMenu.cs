/*
 * Main menu: each button reports to analytics, hides all panels and fades in its target panel.
 * Level select, options, credits and high scores also register the main menu with GuiManager as
 * the panel to return to.
 */
using UnityEngine;

public class P_MainMenu : GuiBMB<P_MainMenu>
{
	public void StartGame()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Levels>.PT);
		BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
		
		BMBSingleton<GMWAnalytics>.I.OnLevelSelectionMenu();
	}
	
	/// <summary>
	/// Unlike the other buttons, no return panel is registered here.
	/// </summary>
	public void Tutorial()
	{
		BMBSingleton<GMWAnalytics>.I.OnHowToPlayPressed();
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Tutorial>.PT);
	}
	
	public void Options()
	{
		BMBSingleton<GMWAnalytics>.I.OnOptionsPressed();
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Options>.PT);
		BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
	}
	
	public void Credits()
	{
		BMBSingleton<GMWAnalytics>.I.OnCreditsPressed();
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Credits>.PT);
		BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
	}
	
	public void HighScores()
	{
		BMBSingleton<GMWAnalytics>.I.OnViewHighscores();
		BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_HighScores>.PT);
	}
	
	public void Back()
	{
		BMBSingleton<GuiManager>.I.GoBack();
	}
}
