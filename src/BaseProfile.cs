using UnityEngine;

/// <summary>
/// The player's settings and saves, each kept in PlayerPrefs so they survive a restart.
/// </summary>
public class BaseProfile
{
	public float soundVolume {
		get { return PlayerPrefs.GetFloat("soundVolume", 1f); }
		set { PlayerPrefs.SetFloat("soundVolume", value); }
	}

	public float musicVolume {
		get { return PlayerPrefs.GetFloat("musicVolume", 1f); }
		set { PlayerPrefs.SetFloat("musicVolume", value); }
	}

	// 0 until the tutorial is finished.
	public int tutorial {
		get { return PlayerPrefs.GetInt("tutorial", 0); }
		set { PlayerPrefs.SetInt("tutorial", value); }
	}

	public int buildingsCount {
		get { return PlayerPrefs.GetInt("buildingsCount", 0); }
		set { PlayerPrefs.SetInt("buildingsCount", value); }
	}

	// The JSON saves are empty strings before the first save.
	public string playerJSON {
		get { return PlayerPrefs.GetString("playerJSON", string.Empty); }
		set { PlayerPrefs.SetString("playerJSON", value); }
	}

	public string buildingsJSON {
		get { return PlayerPrefs.GetString("buildingsJSON", string.Empty); }
		set { PlayerPrefs.SetString("buildingsJSON", value); }
	}

	public string tilesJSON {
		get { return PlayerPrefs.GetString("tilesJSON", string.Empty); }
		set { PlayerPrefs.SetString("tilesJSON", value); }
	}
}
