using UnityEngine;

/// <summary>
/// Panel with no behaviour of its own.
/// </summary>
public class P_FaceBook : GuiBMB<P_FaceBook>
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
