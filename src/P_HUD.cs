/*
 * In-game HUD: shows player health on a slider, restarts the level, and leaves for level select
 * with the car stopped. Pressing C cycles the main camera's follow height and distance through a
 * list of presets.
 */
using UnityEngine;

public class P_HUD : GuiBMB<P_HUD>
{
	[Tooltip("Attach the health bar to this object, the health bar will be found within this scripts gameobject")]
	public UISlider _healthBar;
	
	[Tooltip("This is the steering wheel you must place on here from with HUD - > Bottom Left")]
	public TouchWheel steeringWheel;
	
	[System.Serializable]
	public class CamPostions
	{
		public int camDistance;
		
		public int camHeight;
	}

	public CamPostions[] camPositions;
	
	[Tooltip("This is the current index the camera is at")]
	public int camIndex;
	
	public void UpdateHealthBar()
	{
		// Health is read on a 0 to 100 scale and mapped to the slider's 0 to 1 range: 75 gives
		// 0.75.
		_healthBar.value = BMBSingleton<ReferenceManager>.I.playerHealth.MPlayerHealth / 100f;
	}

	public void Restart()
	{
		// Load current level, it will reset the player to the start of the level
		BMBSingleton<P_Levels>.I.LoadSelectedLevel();
		BMBSingleton<GMWAnalytics>.I.OnRestart();
	}

	public void Levels()
	{
		// Wheel, user input and the car are all stopped before the level panel shows.
		steeringWheel.enabled = false;
		
		BMBSingleton<ReferenceManager>.I.carControl.DisableUserInput();
		BMBSingleton<ReferenceManager>.I.carControl.StopCar();
		
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Levels>.PT);
		BMBSingleton<GMWAnalytics>.I.OnLevelSelectionMenu();
	}
	
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.C))
		{
			NextCam();
		}
	}
	
	private void NextCam()
	{
		// Wraps to the first preset after the last one: with three presets, index 2 goes to 0. An
		// empty list makes the lookup below throw.
		if (camIndex < camPositions.Length - 1)
		{
			camIndex++;
		}
		else
		{
			camIndex = 0;
		}
		
		Camera.main.GetComponent<CamSmoothFollow>().height = camPositions[camIndex].camHeight;
		Camera.main.GetComponent<CamSmoothFollow>().distance = camPositions[camIndex].camDistance;
	}
}
