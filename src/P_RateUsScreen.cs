/*
 * A panel class carrying only an integer rated flag.
 */
using UnityEngine;

public class P_RateUsScreen : GuiBMB<P_RateUsScreen>
{
	[Tooltip("0 until the app has been rated")]
	public int hasBeenRated;
}
