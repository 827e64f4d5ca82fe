using UnityEngine;

/// <summary>
/// A panel: PT is its GameObject, which GuiManager hides and shows.
/// </summary>
public class GuiBMB<T> : BMBSingleton<T> where T : MonoBehaviour
{
	public static GameObject PT
	{
		get { return I.gameObject; }
	}
}
