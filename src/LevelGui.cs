/*
 * Drives one level button in the level-select table. It takes its level number from its GameObject
 * name, enables itself by the shared unlock count, draws zero to three star sprites and saves the
 * star count to PlayerPrefs. A click makes it the current level and opens the next setup panel.
 * The difficulty panel later rescales its star thresholds.
 */
using UnityEngine;

public class LevelGui : MonoBehaviour
{
	#region Editor_UnityEngineFields
	[SerializeField]
	public float Star2Time;
	
	[SerializeField]
	public float Star3Time;
	
	[HideInInspector]
	public float DefaultStar2Time, DefaultStar3Time;
	
	[SerializeField]
	public ParkingChecker.TypeOfParking ParkingType;
 	#endregion
	
	public const string STAR_ON = "Star copy";
	
	public const string STAR_OFF = "StarGreyed";
	
	private const string STAR_SAVE = "LevelStars";
	
	private const string SPRITE_SELECTED = "NormalSmallLevelButton";
	
	private const string SPRITE_NORMAL = "SmallLevelButtonHovered";
	
	#region privateVariables
	private const float TWEEN_SCALE = 1.2f;
	
	private const float TWEEN_TIME = 0.4f;
	
	private UIImageButton _imageButton;
	
	[SerializeField]
	private UILabel _label;
	
	private TweenScale _tweenScale;
	
	[SerializeField]
	private UISprite _star1;
	
	[SerializeField]
	private UISprite _star2;
	
	[SerializeField]
	private UISprite _star3;
	
	#endregion
	
	private Vector3 _defaultScale;
	
	public int LevelNum;
	
	public float TimeToComplete;
	
	public float PractiseTimeToComplete;
	
	public int Stars;
	
	/// <summary>
	/// Level n is unlocked once the shared unlock count reaches n; with a count of 3, levels 1 to 3
	/// are playable.
	/// </summary>
	public bool IsUnlocked
	{
		get
		{
			return BMBSingleton<P_Levels>.I.LevelUnlockedCnt >= LevelNum;
		}
	}
	
	private void Awake()
	{
		_imageButton = GetComponentInChildren<UIImageButton>();
		// Replaces any label assigned in the inspector with the first UILabel found on this object
		// or its children.
		_label = GetComponentInChildren<UILabel>();
		
		LevelButtonMessage lbMessage = GetComponentInChildren<LevelButtonMessage>();
		// Only the first level choice opens the control panel, because the flag is set right
		// after; later choices go straight to the difficulty panel.
		lbMessage.OnLevelDoubleClick += delegate()
		{
			BMBSingleton<P_Levels>.I.CurrentLevelCnt = LevelNum;
			BMBSingleton<P_Levels>.I.UpdateAllLevelGui();
			BMBSingleton<GuiManager>.I.FadeOutAll();
			
			if (BMBSingleton<P_ControlSelection>.I.selectedControlsBefore == false)
			{
				BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_ControlSelection>.PT);
				BMBSingleton<P_ControlSelection>.I.selectedControlsBefore = true;
			}
			else
			{
				BMBSingleton<GuiManager>.I.FadeOutAll();
				BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Difficulty>.PT);
			}
					
		};

		// Appends the handler above to the single-click delegate, so one click does the same as a
		// double click.
		lbMessage.OnLevelSingleClick += lbMessage.OnLevelDoubleClick;
		
		_defaultScale = transform.localScale;
		
		// Cached so each difficulty scales the thresholds set in the editor.
		DefaultStar2Time = Star2Time;
		DefaultStar3Time = Star3Time;
	}
	
	public void UpdateGui()
	{
		if (IsUnlocked)
		{
			_imageButton.isEnabled = true;
			_label.enabled = true;
		}
		
		else
		{
			_imageButton.isEnabled = false;
			_label.enabled = false;
		}
		
		// The key is the prefix plus the level number, e.g. level 4 saves under LevelStars4; this
		// runs on every refresh, not only when stars change.
		PlayerPrefs.SetInt(STAR_SAVE + LevelNum, Stars);
		
		#region StarOnOff
		// Counts outside 0 to 3 match no case and leave the sprites as they were.
		switch (Stars)
		{
		case 0:
			//All off
			_star1.spriteName = STAR_OFF;
			_star2.spriteName = STAR_OFF;
			_star3.spriteName = STAR_OFF;
			
			break;
			
		case 1:
			//one is on
			_star1.spriteName = STAR_ON;
			_star2.spriteName = STAR_OFF;
			_star3.spriteName = STAR_OFF;
			
			break;
		case 2:
			//two ons
			_star1.spriteName = STAR_ON;
			_star2.spriteName = STAR_ON;
			_star3.spriteName = STAR_OFF;
			
			break;
		case 3:
			//three ons
			_star1.spriteName = STAR_ON;
			_star2.spriteName = STAR_ON;
			_star3.spriteName = STAR_ON;
			
			break;
		}
		#endregion
	}
	
	public void SetLevelNum()
	{
		// The GameObject name must be a plain integer such as 7, or int.Parse throws; P_Levels
		// stores this button at index LevelNum - 1.
		LevelNum = int.Parse(name);
		_label.text = LevelNum.ToString();
		
		// A level with no saved entry starts at zero stars.
		Stars = PlayerPrefs.GetInt(STAR_SAVE + LevelNum, 0);
		
		UpdateGui();
	}
}
