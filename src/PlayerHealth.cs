/*
 * Holds the vehicle's health; ResetHealth sets it back to 100.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	[Tooltip("From 0 to 100")]
	public float MPlayerHealth = 100;

	public void ResetHealth()
	{
		MPlayerHealth = 100;
	}
}
