using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The panels are this object's children; back returns to the panel recorded last.
/// </summary>
public class GuiManager : BMBSingleton<GuiManager>
{
	private Stack<GameObject> _panelsToGoBackTo = new Stack<GameObject>();

	public void FadeOutAll()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	public void FadeInAShitTone(GameObject panel)
	{
		panel.SetActive(true);
	}

	public void PanelsToGoBackToLater(GameObject panel)
	{
		_panelsToGoBackTo.Push(panel);
	}

	/// <summary>
	/// With no panel recorded the screen stays as it is.
	/// </summary>
	public void GoBack()
	{
		if (_panelsToGoBackTo.Count > 0)
		{
			FadeOutAll();
			FadeInAShitTone(_panelsToGoBackTo.Pop());
		}
	}
}
