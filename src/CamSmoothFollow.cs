using UnityEngine;

public class CamSmoothFollow : BMBSingleton<CamSmoothFollow>
{
	public Transform target;

	public float height;

	public float distance;

	/// <summary>
	/// Stays height above and distance behind the target, along the z axis.
	/// </summary>
	private void LateUpdate()
	{
		if (target != null)
		{
			transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
		}
	}
}
