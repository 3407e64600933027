/*
 * Lazily created singleton holding game-wide state: the current level index, level data, player
 * profile, banner flag and screen layout. The constructor loads level and localisation data and
 * applies the profile's volumes. The instance getter then calls resize, which fits a 1280x720 or
 * 720x1280 design area into the screen space left below any banner.
 */
using UnityEngine;

public class MApplication
{
	private static MApplication _instance;
	
	public bool InappsInited = false;
	
	public int currentLevel = 0;
	private LevelsInfo levelsInfo;

	public BaseProfile profile;

	/// <summary>
	/// This field initializer runs before the constructor body, so the banner flag is already set
	/// when resize first runs.
	/// </summary>
	public bool hasBanner = GetBannerFromFile();
	public bool useStars = true; // use stars or beats (hearts)

	public Rect viewArea;
	public Rect worldViewArea;
	public float appWidth;
	public float appHeight;
	public float scaleFactor = 1f;
	
	private MApplication ()
	{
		Application.runInBackground = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		this.levelsInfo = new LevelsInfo("xml/levels");
		
		this.profile = new BaseProfile();
		
		MSound.volume = profile.soundVolume;
		MMusic.volume = profile.musicVolume;
		Localization.setDictionary("xml/localisation");
		Localization.instance.lang = 2;
	}	
	
	public static MApplication instance {
		get {
			if (_instance == null) {
				_instance = new MApplication ();
				// Resize reads instance, so it must run only after _instance is assigned; calling
				// it from the constructor would create the singleton again.
				_instance.resize();
			}
			return _instance;
		}
	}

	public LevelInfo currentLevelInfo {
		get {
			// An index outside the loaded levels, including a negative one, gives null.
			if (currentLevel >= 0 && currentLevel < levelsInfo.levels.Count) return levelsInfo.levels[currentLevel];
			return null;
		}
	}	
	
	private static bool GetBannerFromFile()
	{
		try {
			string dataFile = "banner";
			TextAsset textAsset = Resources.Load(dataFile) as TextAsset;
			// A missing asset or text that is not "true" or "false" ends in the catch, so there is
			// no banner.
			return(bool.Parse(textAsset.text));
			}
		catch {
			Debug.LogError("Banner file not found");
			return false;
		}
	}

	public void resize()
	{
		if (hasBanner) MBanner.resize();
		viewArea.Set(0, hasBanner?MBanner.height:0, Screen.width, Screen.height-(hasBanner?MBanner.height:0));

		if (Screen.width > Screen.height) {
			appWidth = 1280f;
			appHeight = 720f;
		}
		else {
			appWidth = 720f;
			appHeight = 1280f;
		}

		// Max makes the design area cover the view. For example, a 1920x1080 screen with a banner
		// gives max(1.5, 911.25/720 ≈ 1.27) = 1.5.
		scaleFactor = Mathf.Max(viewArea.width / appWidth, viewArea.height / appHeight);
	
		// For a 720 design height this gives a half-height of 3.6 world units.
		Camera.main.orthographicSize = 0.005f * instance.appHeight;
		
		Vector3 min = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.x, viewArea.y, 0));
		Vector3 max = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.xMax, viewArea.yMax, 0));
		
		worldViewArea.Set(min.x, min.y, max.x-min.x, max.y-min.y);
	}
	
	public bool pause {
		get { return Time.timeScale == 0; }
		// Pausing sets timeScale to 0, and unpausing always restores it to 1.
		set { Time.timeScale = value?0:1; }
	}
}
