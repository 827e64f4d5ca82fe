/*
 * Records the vehicle's starting pose in Start; UnPauseGame clears paused, restores Time.timeScale
 * to 1 and shows only the HUD panel.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public bool inGame;

	public bool paused;

	public Vector3 startingPos;

	public Quaternion startingRot;

	private void Start()
	{
		startingPos = transform.position;
		startingRot = transform.rotation;
	}

	public void UnPauseGame()
	{
		paused = false;
		Time.timeScale = 1;
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_HUD>.PT);
	}
}
