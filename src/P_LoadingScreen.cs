/*
 * Loading panel: Wait pauses three seconds, copies the round score into the post-scores label and
 * switches to that panel. The other handler opens an external web page in the browser.
 */
using UnityEngine;
using System.Collections;

public class P_LoadingScreen : GuiBMB<P_LoadingScreen>
{
	public int adCounter;
	
	public IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);
        BMBSingleton<P_PostScoresScreen>.I.displayCurrentScore.text = BMBSingleton<ReferenceManager>.I.scoreSystem.roundScore.ToString();
        BMBSingleton<GuiManager>.I.FadeOutAll();
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_PostScoresScreen>.PT);
	}

    public void ClickedBratalin()
    {
        Application.OpenURL("http://www.bratalin.com/?utm_source=PARKIT_3D_SCHOOL_BUS_GAME&utm_medium=CPC&utm_content=BRATALIN_LOGO&utm_campaign=GAME");
    }
}
