/*
 * Looks up four components of the selected vehicle on Awake; after SelectedVehicle changes,
 * RefreshRefrences must run again.
 */
using UnityEngine;

/// <summary>
/// Holds the selected vehicle's components for the menus.
/// </summary>
public class ReferenceManager : BMBSingleton<ReferenceManager>
{
	public CarControl carControl;

	public PlayerHealth playerHealth;

	public Player player;

	public ScoreSystem scoreSystem;

	private void Awake()
	{
		RefreshRefrences();
	}

	public void RefreshRefrences()
	{
		// A null SelectedVehicle throws on the GetComponent calls below.
		GameObject vehicle = BMBSingleton<VehicleSelection>.I.SelectedVehicle;
		carControl = vehicle.GetComponent<CarControl>();
		playerHealth = vehicle.GetComponent<PlayerHealth>();
		player = vehicle.GetComponent<Player>();
		scoreSystem = vehicle.GetComponent<ScoreSystem>();
	}
}
