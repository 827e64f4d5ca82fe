using UnityEngine;

/// <summary>
/// The vehicle's control settings; the driving itself is not part of these scripts.
/// </summary>
public class CarControl : MonoBehaviour
{
	public enum PlayerSelectedControls
	{
		Gyro,
		Buttons,
		Wheel
	}

	public PlayerSelectedControls selectedControls;

	public float brakeInput;

	public float handbrakeInput;

	public bool readUserInput;

	public void DisableUserInput()
	{
		readUserInput = false;
	}

	public void StopCar()
	{
		rigidbody.velocity = Vector3.zero;
	}
}
