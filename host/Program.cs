/*
 * Builds by hand the scene the game scripts expect and drives it from the console. Each input line
 * goes to Command, which plays one frame when the line can be read. PrintScreen then prints the
 * active panels, the vehicle, the camera and the timer. LoadScene fills the panels' serialized
 * fields by reflection and plays the first frame. Everything shares the static Engine scene, which
 * the tests drive through LoadScene and Command directly.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The console host in Unity's place: builds the scene a scene file would hold, plays a frame after each typed
/// command and prints the screen.
/// </summary>
public class Program
{
	/// <summary>
	/// Game seconds per played frame, before Time.timeScale; each readable command and each wait
	/// step plays one frame of this length.
	/// </summary>
	private const float FRAME = 0.25f;

	private static void Main()
	{
		LoadScene();
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
			PrintScreen();
		}
	}

	/// <summary>
	/// Builds the scene with only the main menu shown, and plays its first frame.
	/// </summary>
	public static void LoadScene()
	{
		// Clear removes only objects and coroutines, so Time.timeScale, Input.heldKey and the
		// PlayerPrefs file carry over when LoadScene runs again.
		Engine.Clear();
		GameObject vehicle = new GameObject("Vehicle");
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<CarControl>();
		vehicle.AddComponent<Player>();
		vehicle.AddComponent<PlayerHealth>();
		vehicle.AddComponent<ScoreSystem>();
		// SelectedVehicle must be set before the frame at the end of LoadScene, because
		// ReferenceManager's Awake, run in that frame, reads it.
		new GameObject("VehicleSelection").AddComponent<VehicleSelection>().SelectedVehicle = vehicle;
		new GameObject("ReferenceManager").AddComponent<ReferenceManager>();
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("MinuteCounter").AddComponent<MinuteCounter>();
		new GameObject("ParkingChecker").AddComponent<ParkingChecker>().enabled = false;
		new GameObject("GMWAnalytics").AddComponent<GMWAnalytics>();
		new GameObject("BratalinAPI").AddComponent<BratalinAPI>();
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		CamSmoothFollow follow = mainCamera.AddComponent<CamSmoothFollow>();
		// Matches camPositions[0] below; with the vehicle at level 1's start (0, 0, 10),
		// LateUpdate puts the camera at (0, 2, 5).
		follow.distance = 5;
		follow.height = 2;
		GameObject vehicleSelectionCamera = new GameObject("Vehicle Selection Camera");
		vehicleSelectionCamera.AddComponent<Camera>();
		// Inactive, so Camera.main resolves to Main Camera until something swaps the two.
		vehicleSelectionCamera.SetActive(false);

		Transform gui = new GameObject("GuiManager").AddComponent<GuiManager>().transform;
		Panel<P_MainMenu>(gui).gameObject.SetActive(true);
		P_Levels levels = Panel<P_Levels>(gui);
		// The name matters: ImlLevelEditorData.LoadLevel finds this object by it to move it.
		levels.startingPosition = new GameObject("StartingPosition").transform;
		levels.mainCamera = mainCamera;
		levels.vehicleSelectionCamera = vehicleSelectionCamera;
		ImlLevelEditorData mapData = new ImlLevelEditorData();
		mapData.startPositions = new Vector3[] { new Vector3(0, 0, 10), new Vector3(20, 0, 5), new Vector3(-15, 0, 30) };
		Set(levels, "_mapData", mapData);
		Transform table = new GameObject("LevelTable").transform;
		table.parent = levels.transform;
		Set(levels, "_levelTableParent", table);
		// Buttons named 1 to 3, which commands such as "1 OnClick" look up; level 1 gets times of
		// 60, 20 and 10 seconds, and level 3 gets 120, 60 and 30.
		for (int n = 1; n <= 3; n++)
		{
			LevelGui level = Child<LevelGui>(n.ToString(), table);
			level.TimeToComplete = 30 + 30 * n;
			level.Star2Time = 20 * n;
			level.Star3Time = 10 * n;
			level.gameObject.AddComponent<UIImageButton>();
			level.gameObject.AddComponent<UILabel>();
			level.gameObject.AddComponent<LevelButtonMessage>();
			Widget<UISprite>(level, "_star1");
			Widget<UISprite>(level, "_star2");
			Widget<UISprite>(level, "_star3");
		}
		Panel<P_ControlSelection>(gui);
		Panel<P_Difficulty>(gui);
		P_HUD hud = Panel<P_HUD>(gui);
		Widget<UISlider>(hud, "_healthBar");
		Widget<TouchWheel>(hud, "steeringWheel");
		hud.camPositions = new P_HUD.CamPostions[]
		{
			new P_HUD.CamPostions { camDistance = 5, camHeight = 2 },
			new P_HUD.CamPostions { camDistance = 9, camHeight = 4 },
			new P_HUD.CamPostions { camDistance = 3, camHeight = 1 }
		};
		Panel<P_PauseMenu>(gui);
		P_Options options = Panel<P_Options>(gui);
		Widget<UISlider>(options, "_volumeSlider");
		Widget<UILabel>(options, "_volumeSliderLabel");
		UISlider quality = Widget<UISlider>(options, "_qualitySlider");
		quality.numberOfSteps = 5;
		quality.onChange.Add(new EventDelegate(options.OnQualitySliderChange));
		Widget<UILabel>(options, "_qualitySliderLabel");
		Panel<P_Credits>(gui);
		P_HighScores highScores = Panel<P_HighScores>(gui);
		Widget<UILabel>(highScores, "hsLevelNum");
		Widget<UILabel>(highScores, "hsUser");
		Widget<UILabel>(highScores, "hsScoreLabel");
		Widget<UILabel>(highScores, "_statusLabel");
		Widget<UIPopupList>(highScores, "levels");
		Panel<P_Tutorial>(gui);
		Panel<P_FaceBook>(gui);
		Panel<P_LoadingScreen>(gui);
		Widget<UILabel>(Panel<P_PostScoresScreen>(gui), "displayCurrentScore");
		Panel<P_RateUsScreen>(gui);
		Panel<P_GameCompletedScreen>(gui);
		Panel<P_VehicleSelection>(gui);
		// Awake and Start run only on objects active in the hierarchy, so behaviours under the
		// hidden panels wait until their panel is shown.
		Engine.Frame(FRAME);
	}

	/// <summary>
	/// Runs one typed command, then plays a frame.
	/// </summary>
	public static void Command(string line)
	{
		// At most three words, so the third keeps its spaces: "Obj Method a b" sends "a b" as one
		// argument.
		string[] words = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		// A line that fails anywhere below, including an empty one, prints Cannot read and plays
		// no frame.
		try
		{
			if (words[0] == "wait")
			{
				// "wait 1" plays frames here at t = 0.25, 0.5 and 0.75, then the final one below,
				// 1 s in all; "wait 0.25" plays only the final one.
				for (float t = FRAME; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += FRAME)
				{
					Engine.Frame(FRAME);
				}
			}
			else if (words[0] == "key")
			{
				// Held only for the frame played at the end of this command, since Engine.Frame
				// clears it.
				Input.heldKey = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			}
			else
			{
				GameObject target = GameObject.Find(words[0] == "value" ? words[1] : words[0]);
				if (target == null)
				{
					Console.WriteLine("No object " + (words[0] == "value" ? words[1] : words[0]));
					return;
				}
				if (words[0] != "value")
				{
					// Engine.Invoke converts the string to the method's parameter type and logs
					// the method's exceptions, so those never reach the catch below.
					target.SendMessage(words[1], words.Length > 2 ? words[2] : null);
				}
				else if (target.GetComponent<UISlider>() != null)
				{
					target.GetComponent<UISlider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
				}
				else
				{
					target.GetComponent<UIPopupList>().value = words[2];
				}
			}
		}
		catch (Exception)
		{
			Console.WriteLine("Cannot read: " + line);
			return;
		}
		Engine.Frame(FRAME);
	}

	/// <summary>
	/// Each panel shown with its widgets, then the vehicle, the camera and the timer.
	/// </summary>
	public static void PrintScreen()
	{
		Transform gui = BMBSingleton<GuiManager>.I.transform;
		for (int i = 0; i < gui.childCount; i++)
		{
			if (gui.GetChild(i).gameObject.activeSelf)
			{
				Console.WriteLine("[" + gui.GetChild(i).name + "]");
				PrintWidgets(gui.GetChild(i), "  ");
			}
		}
		CarControl car = BMBSingleton<ReferenceManager>.I.carControl;
		Console.WriteLine("vehicle " + car.transform.position + " input " + (car.readUserInput ? "on" : "off") + ", controls " + car.selectedControls
			+ "; " + Camera.main.name + " " + Camera.main.transform.position + "; timer " + BMBSingleton<MinuteCounter>.I.timer.ToString("F2", CultureInfo.InvariantCulture));
	}

	private static void PrintWidgets(Transform parent, string indent)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			string text = indent + child.name + ":";
			if (child.GetComponent<UILabel>() != null && child.GetComponent<UILabel>().enabled)
			{
				text += " \"" + child.GetComponent<UILabel>().text.Replace("\n", " / ") + "\"";
			}
			if (child.GetComponent<UIImageButton>() != null && !child.GetComponent<UIImageButton>().isEnabled)
			{
				text += " disabled";
			}
			if (child.GetComponent<LevelGui>() != null)
			{
				text += " stars at " + child.GetComponent<LevelGui>().Star2Time + "/" + child.GetComponent<LevelGui>().Star3Time;
			}
			if (child.GetComponent<UISprite>() != null)
			{
				text += " " + child.GetComponent<UISprite>().spriteName;
			}
			if (child.GetComponent<UISlider>() != null)
			{
				text += " " + child.GetComponent<UISlider>().value.ToString(CultureInfo.InvariantCulture);
			}
			if (child.GetComponent<UIPopupList>() != null)
			{
				text += " " + child.GetComponent<UIPopupList>().value;
			}
			Console.WriteLine(text);
			PrintWidgets(child, indent + "  ");
		}
	}

	/// <summary>
	/// Named after its type so that commands such as "P_HUD Levels" can find it, and created
	/// hidden.
	/// </summary>
	private static T Panel<T>(Transform gui) where T : Component, new()
	{
		T panel = Child<T>(typeof(T).Name, gui);
		panel.gameObject.SetActive(false);
		return panel;
	}

	/// <summary>
	/// GameObject.Find returns the first object with a name in creation order, so a repeated name
	/// resolves to the earliest.
	/// </summary>
	private static T Child<T>(string name, Transform parent) where T : Component, new()
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child.AddComponent<T>();
	}

	/// <summary>
	/// A child named after the owner's field it fills, as Unity's loader fills serialized fields.
	/// </summary>
	private static T Widget<T>(Component owner, string field) where T : Component, new()
	{
		T widget = Child<T>(field, owner.transform);
		Set(owner, field, widget);
		return widget;
	}

	private static void Set(Component owner, string field, object value)
	{
		// Private fields are found only when declared on the owner's own class; a name that
		// matches nothing leaves GetField null, and SetValue then throws.
		owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
	}
}
