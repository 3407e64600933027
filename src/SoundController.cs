/*
 * Plays the game's sound effects through five MSound slots set on the component: the ambience
 * starts in Start, and each play method loads a clip from Resources by path, swaps it into its
 * slot's AudioSource and plays it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	//инициализация синглтона
	private static SoundController _instance = null;
	public static SoundController instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SoundController)) as SoundController;
				if (_instance == null) {
					_instance = new GameObject ().AddComponent<SoundController> ();
					_instance.gameObject.name = _instance.GetType ().Name;
				}
			}
			return _instance;
		}
	}
	
	// ===========================
	//  SoundController
	// ===========================
	public MSound win;
	public MSound coin;
	public MSound build;
	public MSound ambience;
	public MSound TapInBuildingSound;

	void Start () {
		// Включения звука лесов
		ambience.play();
	}
	
	// метод для проигрывания музыки
	public void coinPlay(string src) {
		// Resources.Load gives null when no asset is at src, and the cast gives null when the
		// asset is not an AudioClip; either way nothing plays and the slot keeps its previous
		// clip.
		AudioClip newcoin = (Resources.Load(src)) as AudioClip;
		if(newcoin != null) {
			coin.GetComponent<AudioSource>().clip = newcoin;
			coin.play();
		}
	}
	
	// ==========================================
	// Звук при запуске процесса постройки здания
	// ==========================================
	public void buildPlay(string src) {
		AudioClip newclip = (Resources.Load(src)) as AudioClip;
		if(newclip != null) {
			build.GetComponent<AudioSource>().clip = newclip;
			build.play();
		}
	}
	
	// ==========================================
	// Звук при касании для убирания магазина
	// ==========================================
	public void tapToBuildPlay(string src) {
		AudioClip newclip = (Resources.Load(src)) as AudioClip;
		if(newclip != null) {
			TapInBuildingSound.GetComponent<AudioSource>().clip = newclip;
			TapInBuildingSound.play();
		}
	}
}
