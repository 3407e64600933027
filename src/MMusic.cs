/*
 * Keeps one persistent music object per game-object name in a static table and applies one shared
 * volume to all of them. Awake registers the first instance with a given name and keeps it across
 * scene loads. A later duplicate with the same name is stopped and destroyed.
 */
using UnityEngine;
using System.Collections;

public class MMusic:MonoBehaviour {
	public static Hashtable musics;

	private static float _volume;
	public static float volume {
		get {
			return _volume;
		}
		set {
			_volume = value;
			if (musics != null) {
				foreach (MMusic m in musics.Values) {
					m.audio.volume = _volume;
				}
			}
		}
	}

	void Awake ()
	{
		if (musics == null) {
			musics = new Hashtable ();
		}
		audio.volume = _volume;
		if (!musics.ContainsKey (name)) {
			musics.Add (name, this);
			Object.DontDestroyOnLoad (this);
		}
		else {
			audio.Stop ();
			Destroy (gameObject);
		}
	}
	
	public void play () {
		audio.Play ();
	}

	/// <summary>
	/// Only the first registered music whose object has this name is stopped.
	/// </summary>
	public static void stop (string name) {
		foreach (MMusic m in musics.Values) {
			if (m.gameObject.name == name) {
				m.audio.Stop ();
				return;
			}
		}
	}
	
	public static void stopAll () {
		foreach (MMusic m in musics.Values) {
			m.audio.Stop ();
		}
	}
}
