using UnityEngine;

/// <summary>
/// Gives the scene's one T as I.
/// </summary>
public class BMBSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T I
	{
		get { return FindObjectOfType<T>(); }
	}
}
