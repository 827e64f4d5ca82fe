/*
 * Each Update adds the frame's seconds to analyticsTimer; timer falls only while canCount is set
 * and timer is above 0, so it may end slightly negative.
 */
using UnityEngine;

public class MinuteCounter : BMBSingleton<MinuteCounter>
{
	public bool canCount;

	[Tooltip("Seconds left to complete the level")]
	public float timer;

	[Tooltip("Seconds spent in the level, reported when it is completed")]
	public float analyticsTimer;

	public void ResetAnalyticsTimer()
	{
		analyticsTimer = 0;
	}

	private void Update()
	{
		analyticsTimer += Time.deltaTime;
		if (canCount && timer > 0)
		{
			timer -= Time.deltaTime;
		}
	}
}
