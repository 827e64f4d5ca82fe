/*
 * Plays the host's scene through Program.Command, as a player would type it, and checks panels,
 * saved progress and component values. The constructor deletes the PlayerPrefs file and rebuilds
 * the scene for each test. Tests run one at a time because they share the static Engine scene,
 * Time and the prefs file. Shown, Label and Stars read the same objects that PrintScreen prints.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the host's scene from empty PlayerPrefs with the commands a player types.
/// </summary>
public class GameTests
{
	public GameTests()
	{
		// The file lasts between runs and between tests, so it is removed first.
		PlayerPrefs.DeleteAll();
		Program.LoadScene();
	}

	private static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Command(line);
		}
	}

	private static void LoadLevelOne(string difficulty)
	{
		// Picks level 1, chooses the button controls, then the given difficulty; with no saved
		// progress the first pick goes through P_ControlSelection.
		Run("P_MainMenu StartGame", "1 OnClick", "P_ControlSelection ButtonsSelected", "P_Difficulty " + difficulty);
	}

	private static string Shown()
	{
		Transform gui = BMBSingleton<GuiManager>.I.transform;
		return string.Join(",", Enumerable.Range(0, gui.childCount).Select(i => gui.GetChild(i)).Where(p => p.gameObject.activeSelf).Select(p => p.name));
	}

	private static UILabel Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>();
	}

	private static string Stars(string level)
	{
		Transform button = GameObject.Find(level).transform;
		return string.Join(",", Enumerable.Range(0, 3).Select(i => button.GetChild(i).GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void MenuPanelsOpenAndBackReturnsToTheMainMenu()
	{
		foreach (string[] menu in new[] { new[] { "StartGame", "P_Levels" }, new[] { "Options", "P_Options" }, new[] { "Credits", "P_Credits" }, new[] { "HighScores", "P_HighScores" } })
		{
			Run("P_MainMenu " + menu[0]);
			Assert.Equal(menu[1], Shown());
			Run(menu[1] + " Back");
			Assert.Equal("P_MainMenu", Shown());
		}
		Run("P_MainMenu Tutorial", "P_MainMenu Back");
		Assert.Equal("P_Tutorial", Shown());
	}

	[Fact]
	public void LevelTableShowsSavedProgressAndCountsStarsOfUnlockedLevels()
	{
		// Level 2 is unlocked with 1 star saved and level 3 is locked with 2. AllStars is expected
		// to count only unlocked levels, 0 + 1 = 1, out of 3 levels × 3 = 9.
		PlayerPrefs.SetInt("CurrentLevelGui", 2);
		PlayerPrefs.SetInt("LevelStars2", 1);
		PlayerPrefs.SetInt("LevelStars3", 2);
		Run("P_MainMenu StartGame");
		Assert.True(GameObject.Find("2").GetComponent<UIImageButton>().isEnabled);
		Assert.Equal("2", Label("2").text);
		Assert.False(GameObject.Find("3").GetComponent<UIImageButton>().isEnabled);
		Assert.False(Label("3").enabled);
		Assert.Equal("StarGreyed,StarGreyed,StarGreyed", Stars("1"));
		Assert.Equal("Star copy,StarGreyed,StarGreyed", Stars("2"));
		Assert.Equal("Star copy,Star copy,StarGreyed", Stars("3"));
		Assert.Equal(1, BMBSingleton<P_Levels>.I.AllStars);
		Assert.Equal(9, BMBSingleton<P_Levels>.I.AllStarsAvailable);
	}

	[Fact]
	public void FirstLevelPickAsksForControlsAndLaterPicksGoToDifficulty()
	{
		Run("P_MainMenu StartGame", "1 OnClick");
		Assert.Equal("P_ControlSelection", Shown());
		Run("P_ControlSelection SteeringWheel");
		Assert.Equal(CarControl.PlayerSelectedControls.Wheel, BMBSingleton<ReferenceManager>.I.carControl.selectedControls);
		Assert.Equal("P_Difficulty", Shown());
		// With controls already chosen, a later pick, even by double click, is expected to go
		// straight to P_Difficulty.
		Run("P_MainMenu StartGame", "1 OnDoubleClick");
		Assert.Equal("P_Difficulty", Shown());
	}

	[Fact]
	public void DifficultyScalesStarTimesAndLoadsTheLevel()
	{
		BMBSingleton<ReferenceManager>.I.playerHealth.MPlayerHealth = 30;
		LoadLevelOne("Easy");
		LevelGui level = BMBSingleton<P_Levels>.I.CurrentLevelGui;
		// Easy is expected to turn level 1's 20 and 10 second star times into 16 and 8.
		Assert.Equal(16, level.Star2Time, 3);
		Assert.Equal(8, level.Star3Time, 3);
		Assert.Equal("P_HUD", Shown());
		// 60 s from LoadScene's 30 + 30 * 1, less the one 0.25 s frame after the last command.
		Assert.Equal(59.75f, BMBSingleton<MinuteCounter>.I.timer);
		// Health was set to 30 above, so loading the level is expected to restore it to full.
		Assert.Equal(1, GameObject.Find("_healthBar").GetComponent<UISlider>().value);
		Transform vehicle = BMBSingleton<VehicleSelection>.I.SelectedVehicle.transform;
		Assert.Equal(new Vector3(0, 0, 10), vehicle.position);
		Assert.Same(vehicle, BMBSingleton<CamSmoothFollow>.I.target);
		// The vehicle sits at startPositions[0], (0, 0, 10); height 2 and distance 5 give (0, 2,
		// 5).
		Assert.Equal(new Vector3(0, 2, 5), Camera.main.transform.position);

		Run("P_HUD Levels", "1 OnClick", "P_Difficulty Easy", "P_HUD Levels", "1 OnClick", "P_Difficulty Hard");
		// After Easy twice and then Hard, 22 and 11 show that each difficulty is expected to scale
		// the base 20 and 10, not the last values.
		Assert.Equal(22, level.Star2Time, 3);
		Assert.Equal(11, level.Star3Time, 3);

		Run("P_HUD Levels", "1 OnClick", "P_Difficulty Practice");
		Assert.False(BMBSingleton<MinuteCounter>.I.canCount);
		Assert.Equal(60, BMBSingleton<MinuteCounter>.I.timer);
		Assert.Equal(20, level.Star2Time, 3);
	}

	[Fact]
	public void CompletingLevelsSavesStarsUnlocksAndEndsTheGame()
	{
		LoadLevelOne("Medium");
		Run("P_Levels OnLevelComplete 3");
		// Three stars on level 1 are saved and level 2 is unlocked; the later 2-star run is
		// expected to keep the best, 3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelGui", 0));
		Run("1 OnClick", "P_Difficulty Medium", "P_Levels OnLevelComplete 2");
		Assert.Equal("Star copy,Star copy,Star copy", Stars("1"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1", 0));
		Assert.Equal(2, BMBSingleton<P_Levels>.I.LevelUnlockedCnt);
		Run("2 OnClick", "P_Difficulty Medium", "P_Levels OnLevelComplete 1");
		Assert.Equal("P_HUD", Shown());
		// wait 1 plays 4 frames; the rate-us panel is expected within that second, not at once.
		Run("wait 1");
		Assert.Equal("P_RateUsScreen", Shown());
		Run("3 OnClick", "P_Difficulty Medium", "P_Levels OnLevelComplete 1");
		Assert.Equal("P_GameCompletedScreen", Shown());
		Assert.Equal(1, BMBSingleton<P_Levels>.I.CurrentLevelCnt);
	}

	[Fact]
	public void HudShowsHealthCyclesCamerasAndLeavesForTheLevels()
	{
		LoadLevelOne("Medium");
		BMBSingleton<ReferenceManager>.I.playerHealth.MPlayerHealth = 40;
		Run("P_HUD UpdateHealthBar");
		Assert.Equal(0.4f, GameObject.Find("_healthBar").GetComponent<UISlider>().value, 3);
		Run("key C");
		// Each "key C" holds C for one frame. One press moves to camPositions[1] (distance 9,
		// height 4), and two more wrap to index 0.
		Assert.Equal(4, BMBSingleton<CamSmoothFollow>.I.height);
		Assert.Equal(9, BMBSingleton<CamSmoothFollow>.I.distance);
		Run("key C", "key C");
		Assert.Equal(0, BMBSingleton<P_HUD>.I.camIndex);
		Assert.Equal(2, BMBSingleton<CamSmoothFollow>.I.height);

		BMBSingleton<ReferenceManager>.I.player.rigidbody.velocity = new Vector3(5, 0, 0);
		Run("P_HUD Levels");
		Assert.Equal("P_Levels", Shown());
		Assert.False(BMBSingleton<ReferenceManager>.I.carControl.readUserInput);
		Assert.Equal(Vector3.zero, BMBSingleton<ReferenceManager>.I.player.rigidbody.velocity);
	}

	[Fact]
	public void OptionsSetVolumeQualityAndFullscreen()
	{
		PlayerPrefs.SetFloat("Volume", 0.25f);
		Run("P_MainMenu Options");
		Assert.Equal("25", Label("_volumeSliderLabel").text);
		Assert.Equal(0.25f, AudioListener.volume);
		Run("value _volumeSlider 0");
		Assert.Equal("Off", Label("_volumeSliderLabel").text);
		Assert.Equal(0, PlayerPrefs.GetFloat("Volume", 1));
		Run("value _qualitySlider 0.75");
		Assert.Equal("4", Label("_qualitySliderLabel").text);
		Assert.Equal(3, QualitySettings.level);
		Screen.fullScreen = false;
		Run("P_Options ToggleFullscreen");
		Assert.True(Screen.fullScreen);
		Run("P_Options ToggleFullscreen");
		Assert.False(Screen.fullScreen);
	}

	[Fact]
	public void HighScoresShowTheLevelsBestTenOrTheFailure()
	{
		string scores = Path.GetTempFileName();
		// Eleven level 1 scores, 10 to 110, and one level 2 score of 500; the best ten of level 1
		// leave out both the 10 and the 500.
		File.WriteAllLines(scores, Enumerable.Range(1, 11).Select(i => "1\tp" + i + "\t" + i * 10).Concat(new[] { "2\tq\t500" }));
		BMBSingleton<BratalinAPI>.I.scoresFile = scores;
		Run("P_MainMenu HighScores", "P_HighScores GetScores");
		// The stub answers after 0.5 s, so right after the command only the placeholder text is
		// shown.
		Assert.Equal("Getting awesome highscores...", Label("_statusLabel").text);
		Assert.Equal("Player ------\n[ffffff]...\n", Label("hsUser").text);
		Run("wait 1");
		Assert.StartsWith("Refreshed highscores at ", Label("_statusLabel").text);
		Assert.Equal("------ Score\n[ffffff]110\n100\n90\n80\n70\n60\n50\n40\n30\n20\n", Label("hsScoreLabel").text);

		// A missing file makes File.ReadAllLines throw inside the stub, which reports it through
		// the failure callback.
		BMBSingleton<BratalinAPI>.I.scoresFile = scores + ".missing";
		Run("P_HighScores GetScores", "wait 1");
		Assert.StartsWith("We couldn't fetch the highscores", Label("_statusLabel").text);
		Assert.Equal("------ Score\n[ffffff]0\n", Label("hsScoreLabel").text);
		File.Delete(scores);
	}

	[Fact]
	public void PauseLoadingAndVehicleSelectionScreens()
	{
		LoadLevelOne("Medium");
		BMBSingleton<ReferenceManager>.I.player.paused = true;
		// Time.timeScale is static and outlives LoadScene, so later tests rely on Continue
		// restoring 1 here.
		Time.timeScale = 0;
		Run("P_PauseMenu Continue");
		Assert.False(BMBSingleton<ReferenceManager>.I.player.paused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("P_HUD", Shown());
		Run("P_PauseMenu MainMenu");
		Assert.Equal("P_MainMenu", Shown());
		Assert.False(BMBSingleton<ReferenceManager>.I.player.inGame);

		BMBSingleton<ReferenceManager>.I.scoreSystem.roundScore = 70;
		// The Wait command's own frame and 8 frames from "wait 2" give 2.25 s with the main menu
		// still shown; by 3.25 s the scores screen is expected.
		Run("P_LoadingScreen Wait", "wait 2");
		Assert.Equal("P_MainMenu", Shown());
		Run("wait 1");
		Assert.Equal("P_PostScoresScreen", Shown());
		Assert.Equal("70", Label("displayCurrentScore").text);

		Run("P_Levels VehicleSelectionMenu");
		Assert.Equal("P_VehicleSelection", Shown());
		Assert.Equal("Vehicle Selection Camera", Camera.main.name);
		Assert.Equal(Vector3.zero, BMBSingleton<VehicleSelection>.I.SelectedVehicle.transform.position);
		Run("P_Difficulty Medium");
		Assert.Equal("Main Camera", Camera.main.name);
		Assert.False(BMBSingleton<P_Levels>.I.vehicleSelectionCamera.activeSelf);
	}

	[Fact]
	public void ProgressLastsIntoTheNextScene()
	{
		LoadLevelOne("Medium");
		Run("P_Levels OnLevelComplete 2");
		// LoadScene rebuilds the objects but the PlayerPrefs file stays, so the table is expected
		// to show level 2 unlocked and 2 stars on level 1.
		Program.LoadScene();
		Run("P_MainMenu StartGame");
		Assert.True(GameObject.Find("2").GetComponent<UIImageButton>().isEnabled);
		Assert.Equal("Star copy,Star copy,StarGreyed", Stars("1"));
	}
}
