// Stand-in for the maker's online highscore service: a local text file takes the server's table, no network. Not the real service.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;

public class BratalinAPI : MonoBehaviour
{
	/// <summary>
	/// One score a line: level, user and score, separated by tabs.
	/// </summary>
	public string scoresFile = "highscores.txt";

	/// <summary>
	/// Answers half a second later, as a network call does: the level's best scores, or an exception when there are none.
	/// </summary>
	public void GetHighscores(int level, int count, Action<HighScore[]> success, Action<Exception> failed)
	{
		StartCoroutine(CR_GetHighscores(level, count, success, failed));
	}

	private IEnumerator CR_GetHighscores(int level, int count, Action<HighScore[]> success, Action<Exception> failed)
	{
		yield return new WaitForSeconds(0.5f);
		HighScore[] scores = null;
		try
		{
			scores = File.ReadAllLines(scoresFile).Select(l => l.Split('\t')).Where(f => int.Parse(f[0]) == level)
				.Select(f => new HighScore(f[1], int.Parse(f[2]))).OrderByDescending(h => h.Score).Take(count).ToArray();
			if (scores.Length == 0)
			{
				throw new Exception("No scores for level " + level);
			}
		}
		catch (Exception e)
		{
			failed(e);
			yield break;
		}
		success(scores);
	}
}
