using UnityEngine;
using System.Collections.Generic;

public class MSound:MonoBehaviour {
	public static List<MSound> sounds;

	private static float _volume;
	public static float volume {
		get {
			return _volume;
		}
		set {
			_volume = value;
			if (sounds != null) {
				// Sounds destroyed with their scene are dropped first.
				sounds.RemoveAll (s => s == null);
				foreach (MSound s in sounds) {
					s.audio.volume = _volume;
				}
			}
		}
	}

	/// <summary>
	/// Every sound registers itself and starts at the shared volume.
	/// </summary>
	void Awake ()
	{
		if (sounds == null) {
			sounds = new List<MSound> ();
		}
		sounds.Add (this);
		audio.volume = _volume;
	}

	public void play () {
		audio.Play ();
	}
}
