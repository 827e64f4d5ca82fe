/*
 * Owns level progress. It builds a table of level buttons indexed by level number and tracks the
 * current and highest unlocked level, saving the latter in PlayerPrefs. LoadSelectedLevel sets up
 * the map, HUD, timer, health and vehicle. OnLevelComplete records stars, unlocks and advances,
 * and may open the game-completed or rate-us screen. CurrentLevelCnt is 1-based and indexes the
 * table through CurrentLevelGui, so it must lie between 1 and the button count whenever that
 * property is read.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;

public class P_Levels : GuiBMB<P_Levels>
{
    [SerializeField]
    [Tooltip("The level table is in P_Levels please attach it here if it is not attached")]
    private Transform _levelTableParent;
    
	[Tooltip("This is your starting position object that is used by the LEVEL EDITOR for your vehicles starting position on the map, it should be called StartingPosition")]
	public Transform startingPosition;
	
	[Tooltip("Main camera is the camera the player will be using, Vehicle selection cam is your Vehicle selection camera, make sure your vehicles selection cam is turned off")]
	public GameObject mainCamera, vehicleSelectionCamera;
	
	[Tooltip("This is the amount of levels the player has played")]
	public int levelsPlayed;
	
	#region PrivateFields
	[SerializeField]
	[Tooltip("This is the map data, you would of created it the first time you created a project, find it and place it in here, it is a scriptable object")]
	private ImlLevelEditorData _mapData;
	
    /// <summary>
    /// Slot i holds the button for level i + 1, filled in Start.
    /// </summary>
    private LevelGui[] _levelsGui;
	#endregion
	
	public int currentTry = 0;

    private const string CURRENT_LEVEL_STRING = "CurrentLevelGui";
    
    /// <summary>
    /// Highest level the player may pick, saved in PlayerPrefs; defaults to 1 when nothing is
    /// saved.
    /// </summary>
    public int LevelUnlockedCnt { get; private set; }
    
	[Tooltip("This is the amount of levels you have")]
    public int CurrentLevelCnt;
    
    private void Start()
    {
    	levelsPlayed = 0;

        GA.API.Design.NewEvent("Init");
        
        LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);

        // Each child needs a LevelGui named with a level number from 1 to the child count. A
        // number out of range throws; a duplicate leaves a slot empty. Order among the children
        // does not matter.
        _levelsGui = new LevelGui[_levelTableParent.childCount];
        
        for (var i = 0; i < _levelTableParent.childCount; i++)
        {
            var child = _levelTableParent.GetChild(i);
            var levelGui = child.GetComponent<LevelGui>();

            levelGui.SetLevelNum();
            _levelsGui[levelGui.LevelNum - 1] = levelGui;
        }

        // Opens on the furthest unlocked level; with 10 buttons and a saved count of 11, the check
        // below pulls it back to 10.
        CurrentLevelCnt = LevelUnlockedCnt;

        if (OnHighestLevel)
        {
            CurrentLevelCnt = _levelsGui.Length;
        }
    }
    
	[Tooltip("This is cached for the Highscores please do not change this variable at all in the inspector")]
    [HideInInspector]
    public int lastLevelPlayed = 1;
    
    /// <summary>
    /// The stars go to the level that was just played, before the current count moves on; a replay
    /// keeps the better count.
    /// </summary>
    public void OnLevelComplete(int stars)
    {
        CurrentLevelGui.Stars = Math.Max(CurrentLevelGui.Stars, stars);
        levelsPlayed++;
		
		// Only finishing the furthest unlocked level unlocks another; replaying level 2 with 5
		// unlocked changes nothing here.
		if (CurrentLevelCnt >= LevelUnlockedCnt)
		{
            PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);
        }

        ++CurrentLevelCnt;
        
        // Past the last button: with 10 levels, finishing level 10 saves an unlock count of 11.
        // The current level then wraps to 1, and the in-memory count drops back to 10.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = 1;
            --LevelUnlockedCnt;
            OnGameCompleted();
            
            BMBSingleton<GuiManager>.I.FadeOutAll();
            BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_GameCompletedScreen>.PT);
        }

        // Refreshes every button, which also writes each star count to PlayerPrefs.
        UpdateAllLevelGui();
        
        if (BMBSingleton<ReferenceManager>.I.carControl.selectedControls == CarControl.PlayerSelectedControls.Wheel)
        {
        	BMBSingleton<P_HUD>.I.steeringWheel.enabled = false;
        }
        
        BMBSingleton<ReferenceManager>.I.playerHealth.MPlayerHealth = 100;
        BMBSingleton<GMWAnalytics>.I.OnLevelCompleted();

		RateApp();
    }

    public void UpdateAllLevelGui()
    {
        foreach (LevelGui gui in _levelsGui)
        {
            gui.UpdateGui();
        }
    }

    #region Loaders
    public void LoadSelectedLevel()
    {
        // The map is chosen by the 1-based current level, so CurrentLevelCnt must be set before
        // this call.
        _mapData.LoadLevel(CurrentLevelCnt);
        
    	if (BMBSingleton<ReferenceManager>.I.carControl.selectedControls == CarControl.PlayerSelectedControls.Wheel)
        {
        	BMBSingleton<P_HUD>.I.steeringWheel.enabled = true;
        }
        
        BMBSingleton<GuiManager>.I.FadeOutAll();
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_HUD>.PT);
        
        BMBSingleton<GameManager>.I.GetGameReady();
        
        BMBSingleton<GameManager>.I.EnablePlayer();
        // The countdown starts from the current button's TimeToComplete.
        BMBSingleton<MinuteCounter>.I.timer = CurrentLevelGui.TimeToComplete;
        BMBSingleton<MinuteCounter>.I.ResetAnalyticsTimer();
        
        BMBSingleton<ReferenceManager>.I.playerHealth.ResetHealth();
        
        BMBSingleton<P_HUD>.I.UpdateHealthBar();
		
    	BMBSingleton<ReferenceManager>.I.player.inGame = true;
        // A time scale below 1, such as 0, is put back to normal speed.
        if (Math.Abs(Time.timeScale) < 1)
        {
            Time.timeScale = 1f;
        }
		
		BMBSingleton<ParkingChecker>.I.enabled = true;
		
		PlaceVehicleAtLevelStartingPosition();
		SetVehicleCameraTarget();
		ResetPlayer();
		EnableSelectedVehicleFromVehicleSelection();
		
		// P_HighScores reads this in its Start to preselect its level list.
		lastLevelPlayed = CurrentLevelCnt;
    }
    
	private void PlaceVehicleAtLevelStartingPosition()
	{
		BMBSingleton<P_VehicleSelection>.I.PlaceVehicleAtStartingPosition();
	}
	
	private void SetVehicleCameraTarget()
	{
		BMBSingleton<CamSmoothFollow>.I.target = BMBSingleton<VehicleSelection>.I.SelectedVehicle.GetComponent<Transform>();
	}
	
	private void EnableSelectedVehicleFromVehicleSelection()
	{
		BMBSingleton<ReferenceManager>.I.RefreshRefrences();
		BMBSingleton<P_VehicleSelection>.I.EnableSelectedVehicle();
	}
	
	public void ResetPlayer()
	{
		// Full brake and handbrake input with zero velocity hold the vehicle still at the start.
		BMBSingleton<ReferenceManager>.I.carControl.brakeInput = 1;
		BMBSingleton<ReferenceManager>.I.carControl.handbrakeInput = 1;
		BMBSingleton<ReferenceManager>.I.player.rigidbody.velocity = Vector3.zero;
	}
    #endregion

    public LevelGui CurrentLevelGui
    {
        get
        {
            return _levelsGui[CurrentLevelCnt - 1];
        }
    }

    public int AllStars
    {
        get
        {
            // Locked levels are left out of the sum.
            return _levelsGui.Where(l => l.IsUnlocked).Sum(l => l.Stars);
        }
    }

    public int AllStarsAvailable
    {
        get
        {
            // Three stars per button, e.g. 12 levels give 36.
            return _levelsGui.Length * 3;
        }
    }

    private void OnGameCompleted()
    {
        Debug.LogError("YOU FUCKING WON!");
    }

    private bool OnHighestLevel
    {
        get
        {
            // True once the current level passes the last button, e.g. 11 with 10 buttons.
            return CurrentLevelCnt > _levelsGui.Length;
        }
    }

    private void Back()
    {
        BMBSingleton<GuiManager>.I.GoBack();
    }

    public IEnumerator CR_ShowRateUsScreenAfterCompleted()
    {
        // Waits one second after being started, then shows the rate screen and stops the car.
        yield return new WaitForSeconds(1);

        BMBSingleton<GuiManager>.I.FadeOutAll();
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_RateUsScreen>.PT);

        BMBSingleton<ReferenceManager>.I.carControl.readUserInput = false;
        BMBSingleton<ReferenceManager>.I.carControl.StopCar();

        // Resetting the counter means the prompt returns only after three more completed levels.
        levelsPlayed = 0;
    }
	
	private void RateApp()
	{
		// Needs three completed levels since start or since the last prompt, and a rating flag
		// below 1.
		if (levelsPlayed >= 3 && BMBSingleton<P_RateUsScreen>.I.hasBeenRated < 1)
		{
			BMBSingleton<ReferenceManager>.I.carControl.StopCar();
			StartCoroutine(CR_ShowRateUsScreenAfterCompleted());
		}
	}
	
	public void VehicleSelectionMenu()
	{
		BMBSingleton<GuiManager>.I.FadeOutAll();
		BMBSingleton<ReferenceManager>.I.playerHealth.ResetHealth();
		
		mainCamera.SetActive(false);
		vehicleSelectionCamera.SetActive(true);

		BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_VehicleSelection>.PT);
		
		BMBSingleton<ReferenceManager>.I.carControl.readUserInput = false;
		
		// The selected vehicle goes back to the start position and rotation stored on its Player
		// component.
		BMBSingleton<VehicleSelection>.I.SelectedVehicle.transform.position = BMBSingleton<VehicleSelection>.I.SelectedVehicle.GetComponent<Player>().startingPos;
		BMBSingleton<VehicleSelection>.I.SelectedVehicle.transform.rotation = BMBSingleton<VehicleSelection>.I.SelectedVehicle.GetComponent<Player>().startingRot;
	}
}
