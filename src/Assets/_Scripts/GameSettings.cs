/*
 * A settings singleton that survives scene loads, holding gameplay, graphics, audio and language
 * options and mirroring them both to PlayerPrefs and to UI controls. The Instance getter creates a
 * "Settings" object on demand, and the constructor also assigns Instance, so the most recently
 * constructed component becomes the singleton. On Awake, a first launch writes defaults, then
 * values are loaded from PlayerPrefs and pushed to the UI. Each On* handler stores one value and
 * saves every setting. Some handlers also raise updateSettings so listeners can re-read the
 * values.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class GameSettings : MonoBehaviour
{
	private static GameSettings instance;
	[HideInInspector]
	public bool blood = true;
	[HideInInspector]
	public bool bulletTime = true;
	[HideInInspector]
	public bool rain = true;
	[HideInInspector]
	public bool xRay = true;
	[HideInInspector]
	public int difficult = 2;
	[HideInInspector]
	public int language = 1;
	[HideInInspector]
	public bool hqBlood = true;
	[HideInInspector]
	public bool hqWater = true;
	[HideInInspector]
	public bool postProcessing = true;
	[HideInInspector]
	public bool volumetricLight = true;
	[HideInInspector]
	public bool effects = true;
	[HideInInspector]
	public bool blur = true;
	[HideInInspector]
	public bool fullScreen = true;
	[HideInInspector]
	public float masterVolume = 1f;
	[HideInInspector]
	public float musicVolume = 0.5f;
	[HideInInspector]
	public int resolution;
	public Toggle bloodUI;
	public Toggle bulletTimeUI;
	public Toggle rainUI;
	public Toggle xRayUI;
	public Dropdown difficultUI;
	public Dropdown languageUI;
	public Toggle hqBloodUI;
	public Toggle hqWaterUI;
	public Toggle postProcessingUI;
	public Toggle volumetricLightUI;
	public Toggle effectsUI;
	public Toggle blurUI;
	public Toggle fullScreenUI;
	public Dropdown resolutionUI;
	public Slider masterVolumeUI;
	public Slider musicVolumeUI;
	public UnityEvent updateSettings = new UnityEvent();
	/// <summary>
	/// Unity still creates this component through AddComponent; assigning here sets the singleton
	/// before Awake runs.
	/// </summary>
	private GameSettings()
	{
		GameSettings.Instance = this;
	}
	public static GameSettings Instance
	{
		get
		{
			// Unity's overloaded null check treats a destroyed component as null, so a fresh
			// object is created in that case.
			if (GameSettings.instance == null)
			{
				GameSettings.instance = new GameObject("Settings").AddComponent<GameSettings>();
			}
			return GameSettings.instance;
		}
		set
		{
			GameSettings.instance = value;
		}
	}
	public void Awake()
	{
		Debug.Log(SmartLocalization.LanguageManager.Instance.GetSystemLanguageEnglishName());
		SmartLocalization.LanguageManager.SetDontDestroyOnLoad();
		// GetInt returns 0 for a missing key, so the absence of firstStart marks the first run.
		if (PlayerPrefs.GetInt("firstStart") == 0)
		{
			this.DefaultSettings();
			this.SetUIValues();
			PlayerPrefs.SetInt("firstStart", 1);
		}
		// Keeps this object alive across scene loads.
		Object.DontDestroyOnLoad(base.gameObject);
		this.LoadSettings();
	}
	public void Start()
	{
	}
	public void Update()
	{
	}
	public void LoadSettings()
	{
		// Booleans are stored as 0 or 1, and a missing key reads as 0, which gives false. Missing
		// float keys read as 0 as well.
		this.blood = PlayerPrefs.GetInt("blood") == 1;
		this.bulletTime = PlayerPrefs.GetInt("bulletTime") == 1;
		this.rain = PlayerPrefs.GetInt("rain") == 1;
		this.xRay = PlayerPrefs.GetInt("xRay") == 1;
		this.difficult = PlayerPrefs.GetInt("difficult");
		this.language = PlayerPrefs.GetInt("language");
		this.hqBlood = PlayerPrefs.GetInt("hqBlood") == 1;
		this.hqWater = PlayerPrefs.GetInt("hqWater") == 1;
		this.postProcessing = PlayerPrefs.GetInt("postProcessing") == 1;
		this.volumetricLight = PlayerPrefs.GetInt("volumetricLight") == 1;
		this.effects = PlayerPrefs.GetInt("effects") == 1;
		this.blur = PlayerPrefs.GetInt("blur") == 1;
		// The key is lowercase "fullscreen" here and in SaveSettings; the two must stay identical.
		this.fullScreen = PlayerPrefs.GetInt("fullscreen") == 1;
		this.resolution = PlayerPrefs.GetInt("resolution");
		this.masterVolume = PlayerPrefs.GetFloat("masterVolume");
		this.musicVolume = PlayerPrefs.GetFloat("musicVolume");
		this.SetUIValues();
	}
	public void SetUIValues()
	{
		// Any exception, for instance from an unassigned control, is swallowed, and every
		// assignment after the failing one is skipped.
		try
		{
			this.bloodUI.isOn = this.blood;
			this.bulletTimeUI.isOn = this.bulletTime;
			this.rainUI.isOn = this.rain;
			this.xRayUI.isOn = this.xRay;
			this.difficultUI.value = this.difficult;
			this.languageUI.value = this.language;
			Screen.fullScreen = this.fullScreen;
			// OnLanguage also saves all settings and raises updateSettings.
			this.OnLanguage(this.language);
			this.hqBloodUI.isOn = this.hqBlood;
			this.hqWaterUI.isOn = this.hqWater;
			this.postProcessingUI.isOn = this.postProcessing;
			this.volumetricLightUI.isOn = this.volumetricLight;
			this.effectsUI.isOn = this.effects;
			this.blurUI.isOn = this.blur;
			this.fullScreenUI.isOn = this.fullScreen;
			this.resolutionUI.value = this.resolution;
			this.masterVolumeUI.value = this.masterVolume;
			this.musicVolumeUI.value = this.musicVolume;
		}
		catch (System.Exception)
		{
		}
	}
	public void UpdateSettings()
	{
		this.updateSettings.Invoke();
	}
	public void SaveSettings()
	{
		// Convert.ToInt32 turns true into 1 and false into 0, matching the == 1 test in
		// LoadSettings.
		PlayerPrefs.SetInt("blood", System.Convert.ToInt32(this.blood));
		PlayerPrefs.SetInt("bulletTime", System.Convert.ToInt32(this.bulletTime));
		PlayerPrefs.SetInt("rain", System.Convert.ToInt32(this.rain));
		PlayerPrefs.SetInt("xRay", System.Convert.ToInt32(this.xRay));
		PlayerPrefs.SetInt("difficult", this.difficult);
		PlayerPrefs.SetInt("language", this.language);
		PlayerPrefs.SetInt("hqBlood", System.Convert.ToInt32(this.hqBlood));
		PlayerPrefs.SetInt("hqWater", System.Convert.ToInt32(this.hqWater));
		PlayerPrefs.SetInt("postProcessing", System.Convert.ToInt32(this.postProcessing));
		PlayerPrefs.SetInt("volumetricLight", System.Convert.ToInt32(this.volumetricLight));
		PlayerPrefs.SetInt("effects", System.Convert.ToInt32(this.effects));
		PlayerPrefs.SetInt("blur", System.Convert.ToInt32(this.blur));
		PlayerPrefs.SetInt("fullscreen", System.Convert.ToInt32(this.fullScreen));
		PlayerPrefs.SetInt("resolution", this.resolution);
		PlayerPrefs.SetFloat("masterVolume", this.masterVolume);
		PlayerPrefs.SetFloat("musicVolume", this.musicVolume);
		// Flushes PlayerPrefs to disk immediately.
		PlayerPrefs.Save();
	}
	public void DefaultSettings()
	{
		this.blood = true;
		this.bulletTime = false;
		this.rain = true;
		this.xRay = true;
		this.difficult = 2;
		this.fullScreen = false;
		// Russian maps to index 0 and every other system language to 1. These indices match the
		// cases in OnLanguage and the language dropdown value.
		switch (SmartLocalization.LanguageManager.Instance.GetSystemLanguageEnglishName())
		{
		case "English":
			this.language = 1;
			break;
		case "Russian":
			this.language = 0;
			break;
		default:
			this.language = 1;
			break;
		}
		this.hqBlood = false;
		this.hqWater = false;
		this.postProcessing = false;
		this.volumetricLight = false;
		this.effects = true;
		this.blur = false;
		this.masterVolume = 1f;
		this.musicVolume = 0.5f;
		// Defaults are persisted at once so the LoadSettings call in Awake reads them back.
		// resolution isn't reset here, so its current field value is saved.
		this.SaveSettings();
	}
	public void OnBlur(bool state)
	{
		this.blur = state;
		this.UpdateSettings();
		this.SaveSettings();
	}
	public void OnEffects(bool state)
	{
		this.effects = state;
		this.UpdateSettings();
		this.SaveSettings();
	}
	public void OnHQBlood(bool state)
	{
		// Unlike blur or effects, this and the next few handlers save without raising
		// updateSettings.
		this.hqBlood = state;
		this.SaveSettings();
	}
	public void OnBlood(bool state)
	{
		this.blood = state;
		this.SaveSettings();
	}
	public void OnBulletTime(bool state)
	{
		this.bulletTime = state;
		this.SaveSettings();
	}
	public void OnXRay(bool state)
	{
		this.xRay = state;
		this.SaveSettings();
	}
	public void OnDifficult(int state)
	{
		this.difficult = state;
		this.SaveSettings();
	}
	public void OnLanguage(int state)
	{
		this.language = state;
		// 0 selects "ru-RU"; 1 and any other value select "en".
		switch (state)
		{
		case 0:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("ru-RU");
			break;
		case 1:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
			break;
		default:
			SmartLocalization.LanguageManager.Instance.ChangeLanguage("en");
			break;
		}
		// Saves before notifying, the reverse order of the other handlers.
		this.SaveSettings();
		this.UpdateSettings();
	}
	public void OnPostProcessing(bool state)
	{
		this.postProcessing = state;
		this.UpdateSettings();
		this.SaveSettings();
	}
	public void OnVolume(bool state)
	{
		this.volumetricLight = state;
		this.UpdateSettings();
		this.SaveSettings();
	}
	public void OnFullScreen(bool state)
	{
		this.fullScreen = state;
		Screen.fullScreen = state;
		this.SaveSettings();
	}
	public void OnResolution(int res)
	{
		this.resolution = res;
		// The index maps to a fixed width and height, for example 12 gives 1920x1080 using the
		// current fullScreen flag. Indices outside 0..16 are still stored and saved but leave the
		// screen resolution unchanged.
		switch (res)
		{
		case 0:
			Screen.SetResolution(640, 480, this.fullScreen);
			break;
		case 1:
			Screen.SetResolution(800, 480, this.fullScreen);
			break;
		case 2:
			Screen.SetResolution(800, 600, this.fullScreen);
			break;
		case 3:
			Screen.SetResolution(1024, 600, this.fullScreen);
			break;
		case 4:
			Screen.SetResolution(1024, 768, this.fullScreen);
			break;
		case 5:
			Screen.SetResolution(1152, 864, this.fullScreen);
			break;
		case 6:
			Screen.SetResolution(1280, 720, this.fullScreen);
			break;
		case 7:
			Screen.SetResolution(1280, 768, this.fullScreen);
			break;
		case 8:
			Screen.SetResolution(1366, 768, this.fullScreen);
			break;
		case 9:
			Screen.SetResolution(1400, 1050, this.fullScreen);
			break;
		case 10:
			Screen.SetResolution(1600, 900, this.fullScreen);
			break;
		case 11:
			Screen.SetResolution(1600, 1200, this.fullScreen);
			break;
		case 12:
			Screen.SetResolution(1920, 1080, this.fullScreen);
			break;
		case 13:
			Screen.SetResolution(2048, 1152, this.fullScreen);
			break;
		case 14:
			Screen.SetResolution(2560, 1440, this.fullScreen);
			break;
		case 15:
			Screen.SetResolution(3200, 1800, this.fullScreen);
			break;
		case 16:
			Screen.SetResolution(3840, 2160, this.fullScreen);
			break;
		default:
			break;
		}
		this.SaveSettings();
	}
	public void OnDestroy()
	{
		this.ShowBanner();
	}
	public void OnApplicationQuit()
	{
		this.ShowBanner();
	}
	public void ShowBanner()
	{
	}
}
