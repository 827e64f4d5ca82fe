using System;
using UnityEngine;

/// <summary>
/// Runs the level button's handlers on NGUI's click messages.
/// </summary>
public class LevelButtonMessage : MonoBehaviour
{
	public Action OnLevelSingleClick;

	public Action OnLevelDoubleClick;

	private void OnClick()
	{
		OnLevelSingleClick();
	}

	private void OnDoubleClick()
	{
		OnLevelDoubleClick();
	}
}
