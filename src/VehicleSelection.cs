/*
 * Holds the selected vehicle's GameObject, which Program.LoadScene assigns.
 */
using UnityEngine;

public class VehicleSelection : BMBSingleton<VehicleSelection>
{
	public GameObject SelectedVehicle;
}
