/*
 * Holds the round score, which GameManager.GetGameReady sets to 0.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
	public int roundScore;
}
