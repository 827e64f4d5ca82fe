using UnityEngine;

/// <summary>
/// Turned on when a level loads; the parking checks are not part of these scripts.
/// </summary>
public class ParkingChecker : BMBSingleton<ParkingChecker>
{
	public enum TypeOfParking
	{
	}
}
