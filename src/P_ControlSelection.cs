/*
 * Control-scheme panel shown before the difficulty panel: each handler stores gyro, buttons or
 * wheel on the car control and moves on to difficulty. LevelGui sets selectedControlsBefore, so
 * only the first level choice leads here.
 */
using UnityEngine;

public class P_ControlSelection : GuiBMB<P_ControlSelection>
{
	public bool selectedControlsBefore;
	
	public void GyroSelected()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Difficulty>.PT);
		BMBSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Gyro;
	}
	
	public void ButtonsSelected()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Difficulty>.PT);
		BMBSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Buttons;
	}
	
	public void SteeringWheel()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Difficulty>.PT);
		BMBSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Wheel;
	}
}
