// Stand-in for the highscore service's score row. Not the real service.
public class HighScore
{
	public string User;

	public int Score;

	public HighScore(string user, int score)
	{
		User = user;
		Score = score;
	}
}
