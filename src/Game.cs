using UnityEngine;

/// <summary>
/// The Game scene's MScene: global game flags, one-shot sounds, and the start of the game.
/// </summary>
public class Game : MScene {
	public bool buildFlag;	// placing a building
	public bool pauseFlag;
	public bool startgame;	// the level-up window may show
	public bool zoom;
	public bool helpFlag;
	public bool back_on;

	private static Game _instance = null;

	/**
	 * Статическое свойство, что бы обращаться к текущему экземпляру класса
	 */
	public static Game instance{
		// Uses the scene's Game if there is one. Otherwise it creates a new object named "Game".
		get{
			if (_instance == null){
				_instance = FindObjectOfType(typeof(Game)) as Game;
				if(_instance == null)
				{
					_instance = new GameObject().AddComponent<Game>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}
			return _instance;
		}
	}

	// A new player's tutorial is on before any Start, so LevelController.Start leaves the cards locked.
	void Awake()
	{
		if(MApplication.instance.profile.tutorial == 0)
			TutorialController.instance.TutorialActive = true;
	}

	/// <summary>
	/// Called by MScene.Start: restores the save, shows the tutorial's first step for a new player,
	/// sets the sorting layers.
	/// </summary>
	override protected void InitGui()
	{
		JSONController.instance.ActivateJSON();
		JSONController.instance.LoadTilesData();
		if(MApplication.instance.profile.tutorial == 0)
		{
			TutorialController.instance.ShowState(1);
		}
		else
		{
			startgame = true;
		}
		distribToLayer();
	}

	/// <summary>
	/// Plays a clip from Resources through this object's AudioSource; a missing clip plays nothing.
	/// </summary>
	public void audioPlay(string src)
	{
		AudioClip clip = (Resources.Load(src)) as AudioClip;
		if(clip != null)
		{
			GetComponent<AudioSource>().clip = clip;
			GetComponent<AudioSource>().Play();
		}
	}
}
