using UnityEngine;

public class P_VehicleSelection : GuiBMB<P_VehicleSelection>
{
	public void PlaceVehicleAtStartingPosition()
	{
		Transform vehicle = BMBSingleton<VehicleSelection>.I.SelectedVehicle.transform;
		vehicle.position = BMBSingleton<P_Levels>.I.startingPosition.position;
		vehicle.rotation = BMBSingleton<P_Levels>.I.startingPosition.rotation;
	}

	/// <summary>
	/// Turns the vehicle on and switches back from the vehicle selection camera to the main one.
	/// </summary>
	public void EnableSelectedVehicle()
	{
		BMBSingleton<VehicleSelection>.I.SelectedVehicle.SetActive(true);
		BMBSingleton<P_Levels>.I.mainCamera.SetActive(true);
		BMBSingleton<P_Levels>.I.vehicleSelectionCamera.SetActive(false);
	}
}
