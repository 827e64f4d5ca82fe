/*
 * A panel holding one label, which LoadScene creates as its child.
 */
using UnityEngine;

public class P_PostScoresScreen : GuiBMB<P_PostScoresScreen>
{
	public UILabel displayCurrentScore;
}
