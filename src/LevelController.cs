/*
 * Keeps the player's level and decides which of the nineteen shop cards are locked. Outside the
 * tutorial, cards open by level: setting level re-runs UnblocksBuildings and, once the game has
 * started, opens the level-up window with the cards just opened. During the tutorial,
 * TutorialController's stateTutorial setter calls TutorialUnblock instead, which leaves one card
 * open per step. UpdateLevel turns BCS experience into a level and only ever raises it.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	//инициализация синглтона
	private static LevelController _instance = null;
	public static LevelController instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(LevelController)) as LevelController;
				if (_instance == null) {
					_instance = new GameObject().AddComponent<LevelController>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			}
			return _instance;
		}
	}
	
	// ===========================
	// ВСЕ КОМПОНЕНТЫ, ВО ИЗБЕЖАНИЕ ПРОБЛЕМ
	// ===========================
	public BuyCardScript card1;
	public BuyCardScript card2;
	public BuyCardScript card3;
	public BuyCardScript card4;
	public BuyCardScript card5;
	public BuyCardScript card6;
	public BuyCardScript card7;
	public BuyCardScript card8;
	public BuyCardScript card9;
	public BuyCardScript card10;
	public BuyCardScript card11;
	public BuyCardScript card12;
	public BuyCardScript card13;
	public BuyCardScript card14;
	public BuyCardScript card15;
	public BuyCardScript card16;
	public BuyCardScript card17;
	public BuyCardScript card18;
	public BuyCardScript card19;

	public int _level = 1;




	// Use this for initialization
	void Start () {
		// Every card starts locked; while the tutorial runs, unlocking is left to TutorialUnblock
		// as the steps advance.
		DisableAllTabCard();
		if(!TutorialController.instance.TutorialActive) UnblocksBuildings();
	}

	/// <summary>
	/// Card numbers opened by the highest tier reached in the last UnblocksBuildings call, with -1
	/// for an empty slot; passed to the level-up window.
	/// </summary>
	Vector3 unblocks;

	public int level {
		get{ return _level; }

		set{
			_level = value;
			// Runs before the window is filled, so unblocks already holds the cards of the new
			// level.
			UnblocksBuildings();	
			if(Game.instance.startgame){
				WindowsController.instance.levelUp.SetActive(true);
				WindowsController.instance.levelUp.gameObject.GetComponent<LevelUpWindow>().setFields(level, unblocks);
			}
		}
	}

	/// <summary>
	/// The checks are cumulative and each later tier locks everything first, so only the newest
	/// card stays open: stateTutorial 10 passes the 0, 4 and 9 checks and ends with just card5
	/// unlocked.
	/// </summary>
	public void TutorialUnblock(){
		if(TutorialController.instance.stateTutorial >= 0){
			card1.blockState = false;		
		}

		if(TutorialController.instance.stateTutorial >= 4){
			DisableAllTabCard();
			card11.blockState = false;
		}

		if(TutorialController.instance.stateTutorial >= 9){
			DisableAllTabCard();
			card5.blockState = false;
		}
		
		if(TutorialController.instance.stateTutorial >= 13){
			DisableAllTabCard();
			card14.blockState = false;
		}

		if(TutorialController.instance.stateTutorial >= 16){
			DisableAllTabCard();
			card8.blockState = false;
		}

		if(TutorialController.instance.stateTutorial >= 18){
			DisableAllTabCard();
			card8.blockState = false;
		}
	}
	
	// Метод анлока новыйх построек из панели магазина при уровне, переданном в level
	public void UnblocksBuildings() {
		// Tiers are checked from low to high and never relock, so every card up to the current
		// level is open, while unblocks is overwritten each time and ends at the highest tier:
		// level 5 gives (12, 14, -1).
		if(level >= 1) { // 1-ая разблокирует
			card1.blockState = false;
			card4.blockState = false;
			card13.blockState = false;
			unblocks = new Vector3(1, 4, 13);
		}
		
		if(level >= 2) { // 2 уровень
			card2.blockState = false;
			card5.blockState = false;
			card8.blockState = false;
			unblocks = new Vector3(2, 5, 8);
		}
		
		if(level >= 3) { // 3 уровень
			card6.blockState = false;
			card7.blockState = false;
			card9.blockState = false;
			unblocks = new Vector3(6, 7, 9);
		}

		if(level >= 4) { // 4 уровень
			card3.blockState = false;
			card10.blockState = false;
			card11.blockState = false;
			unblocks = new Vector3(3, 10, 11);
		}

		if(level >= 5) { // 5 уровень
			card12.blockState = false;
			card14.blockState = false;
			unblocks = new Vector3(12, 14, -1);
		}

		if(level >= 6) { // 6 уровень
			card15.blockState = false;
			card16.blockState = false;
			unblocks = new Vector3(15, 16, -1);
		}

		if(level >= 7) { // 7 уровень
			card17.blockState = false;
			card18.blockState = false;
			card19.blockState = false;
			unblocks = new Vector3(17, 18, 19); // макс список
		}
	}


	/// <summary>
	/// Thresholds are checked in ascending order and the last one met wins: 450 experience passes
	/// 150, 200 and 300 and gives level 4. Below 150 the result is 0, and level is assigned only
	/// when the result is higher, so it never drops.
	/// </summary>
	public void UpdateLevel(){
		int exp = BCS.instance.exp;
		int oldlevel = level;
		int newlevel = 0;
		
		if (exp>=150)
		    newlevel = 2;
		if (exp>=200)
		    newlevel = 3;
		if (exp>=300)
		    newlevel = 4;
		if (exp>=500)
		    newlevel = 5;
		if (exp>=700)
		    newlevel = 6;
		if (exp>=1000)
		    newlevel = 7;

		if (newlevel>oldlevel){
		    level = newlevel;
		    oldlevel = level;
		}
	}

	void DisableAllTabCard() {
		card1.blockState = true;
		card2.blockState = true;
		card3.blockState = true;
		card4.blockState = true;
		card5.blockState = true;
		card6.blockState = true;
		card7.blockState = true;
		card8.blockState = true;
		card9.blockState = true;
		card10.blockState = true;
		card11.blockState = true;
		card12.blockState = true;
		card13.blockState = true;
		card14.blockState = true;
		card15.blockState = true;
		card16.blockState = true;
		card17.blockState = true;
		card18.blockState = true;
		card19.blockState = true;
	}
}
