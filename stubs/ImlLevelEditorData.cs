// Stand-in for the level editor's map data: only a start position per level, no map content. Not the real editor asset.
using UnityEngine;

public class ImlLevelEditorData : ScriptableObject
{
	/// <summary>
	/// Level n starts at index n - 1; set by the scene.
	/// </summary>
	public Vector3[] startPositions;

	public void LoadLevel(int level)
	{
		GameObject.Find("StartingPosition").transform.position = startPositions[level - 1];
	}
}
