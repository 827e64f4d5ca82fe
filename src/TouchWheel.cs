using UnityEngine;

/// <summary>
/// The HUD's steering wheel, on for the wheel controls.
/// </summary>
public class TouchWheel : MonoBehaviour
{
}
