/*
 * Credits panel whose Back returns to the previous panel and reports it to analytics.
 */
using UnityEngine;

public class P_Credits : GuiBMB<P_Credits>
{
	private void Back()
    {
        BMBSingleton<GuiManager>.I.GoBack();
        BMBSingleton<GMWAnalytics>.I.OnMainMenu();
	}
}
