// Stand-in for the GameAnalytics SDK: prints each design event and sends nothing. Not the real SDK.
using UnityEngine;

public class GA
{
	public static GA_API API = new GA_API();
}

public class GA_API
{
	public GA_Design Design = new GA_Design();
}

public class GA_Design
{
	public void NewEvent(string eventName)
	{
		Debug.Log("GA event " + eventName);
	}

	public void NewEvent(string eventName, float eventValue)
	{
		Debug.Log("GA event " + eventName + " " + eventValue);
	}
}
