using UnityEngine;

public static class ColorExtensions
{
	/// <summary>
	/// NGUI's colour tag, e.g. [ffffff] for white.
	/// </summary>
	public static string Hex(this Color color)
	{
		return "[" + ((int)(color.r * 255)).ToString("x2") + ((int)(color.g * 255)).ToString("x2") + ((int)(color.b * 255)).ToString("x2") + "]";
	}
}
