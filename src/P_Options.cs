/*
 * Options panel: restores and applies the saved master volume, maps the quality slider onto
 * quality levels, toggles between windowed and full screen, and sets the car's control scheme.
 * Volume and quality slider positions are saved in PlayerPrefs.
 */
using UnityEngine;

public class P_Options : GuiBMB<P_Options>
{
	[SerializeField]
	private UILabel _qualityLabel;
	
	[SerializeField]
	private UISlider _qualitySlider;
	
	[SerializeField]
	private UILabel _qualitySliderLabel;
	
	[SerializeField]
	private UILabel sfxLabel;
	
	[SerializeField]
	private UISlider sfxSlider;
	
	[SerializeField]
	private UILabel sfxSliderLabel;
	
	[SerializeField]
	private UILabel _volumeLabel;
	
	[SerializeField]
	private UISlider _volumeSlider;
	
	[SerializeField]
	private UILabel _volumeSliderLabel;
	
	private void Start()
	{
		// The handler is added before the saved value is set, and is called directly afterward so
		// the label and AudioListener match the slider either way.
		_volumeSlider.onChange.Add(new EventDelegate(OnVolumeSliderChange));
		_volumeSlider.value = PlayerPrefs.GetFloat("Volume", 1.0f);
		OnVolumeSliderChange();
	}
	
	public void ToggleFullscreen()
	{
		if (Screen.fullScreen)
		{
			Debug.Log("FullScreen");
			// Leaving full screen drops to a fixed 800 by 600 window; entering it uses the current
			// screen resolution and refresh rate.
			Screen.SetResolution(800, 600, false);
		}
		else
		{
			Resolution resolution = Screen.currentResolution;
			Screen.SetResolution(resolution.width, resolution.height, true, resolution.refreshRate);
		}
	}
	
	public void OnVolumeSliderChange()
	{
		// 0.5 shows as 50; 0 shows Off and mutes all audio.
		_volumeSliderLabel.text = _volumeSlider.value > 0 ? Mathf.RoundToInt(_volumeSlider.value * 100).ToString() : "Off";
		AudioListener.volume = _volumeSlider.value;
		
		PlayerPrefs.SetFloat("Volume", _volumeSlider.value);
	}
	
	public void OnQualitySliderChange()
	{
		// Slider position times steps minus one gives the level: with 6 steps, 0.6 gives 3, shown
		// as 4.
		int value = Mathf.RoundToInt(_qualitySlider.value * (_qualitySlider.numberOfSteps - 1));
		_qualitySliderLabel.text = (value + 1).ToString();
		
		QualitySettings.SetQualityLevel(value);
		PlayerPrefs.SetFloat("Quality", _qualitySlider.value);
	}
	
	public void Back()
    {
        BMBSingleton<GuiManager>.I.GoBack();
        BMBSingleton<GMWAnalytics>.I.OnMainMenu();
	}
	
	public void Gyro()
	{
		BMBSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Gyro;
	}
	
	public void Wheel()
	{
		BMBSingleton<ReferenceManager>.I.carControl.selectedControls = CarControl.PlayerSelectedControls.Wheel;
	}
}
