/*
 * Runs the step-by-step building tutorial. ShowState takes a step number and does nothing unless
 * TutorialActive is true; it stores the step in stateTutorial, whose setter makes LevelController
 * leave only that step's shop card unlocked, then calls one helper that highlights a single
 * element (a tab button, a shop card, an indicator or the build button) and shows localized text
 * in the info box. Each helper clears every highlight first through DisableHighlight. Step 21
 * starts the game at level 2, and step 22 calls TutorialOver, which restores the controls, grants
 * resources and switches the tutorial off.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {
	//инициализация синглтона
	private static TutorialController _instance = null;
	public static TutorialController instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(TutorialController)) as TutorialController;
				if (_instance == null) {
					_instance = new GameObject ().AddComponent<TutorialController> ();
					_instance.gameObject.name = _instance.GetType ().Name;
				}
			}
			return _instance;
		}
	}
	
	// ===========================
	//  TutorialController
	// ===========================
	public GameObject infobox;
	public TabBarScript tab;
	public MButton shopBtn;
	public MButton buildBtn;
	public MSprite card1;
	public MSprite card2;
	public MSprite card3;
	public MSprite card4;
	public MSprite card5;
	public GameObject indicator1;
	public GameObject indicator2;
	public GameObject indicator3;
	public GameObject tab1;
	public GameObject tab2;
	public GameObject tab3;
	public GameObject tab4;
	public GameObject tab5;
	public GameObject tab6;





	/// <summary>
	/// Current tutorial step; written through stateTutorial so the shop locks stay in step with it.
	/// </summary>
	private int _stateTutorial;
	private string TutorialIntro;
	private string TutorialIntro2;
	private string TutorialStep1;
	private string TutorialStep2;
	private string TutorialStep3;
	private string TutorialStep4;
	private string TutorialStep5;
	private string TutorialStep6;
	private string TuturialStep7;
	private string TuturialStep8;


	private bool _TutorialActive;

	// отслеживает состояние туториала
	public bool TutorialActive{
		get{
			return _TutorialActive;
		}
		
		// Swaps the trainer portrait and shows or hides the trainer name; it needs scene objects
		// named Char and CharName, since GameObject.Find returns null when no object has that
		// name.
		set{
			_TutorialActive = value;
			if (value){
				// Имя тренера в туториале
				(GameObject.Find("Char").gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/okno_personajga");
				GameObject.Find("CharName").renderer.enabled = true;
			}else{
				// Имя тренера обычное
				(GameObject.Find("Char").gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/pers_logo");
				GameObject.Find("CharName").renderer.enabled = false;
			}
		}
	}

	public int stateTutorial{
		get{ return _stateTutorial; }
		
		// Every assignment, even of the same value, re-runs TutorialUnblock.
		set{
			_stateTutorial = value;
			LevelController.instance.TutorialUnblock();
		}
	}


	public void ShowState(int state){
		if (TutorialActive){
			// Zoom-out and the shop button stay disabled for every step; TutorialOver turns them
			// back on.
			GameObject.Find ("Zoom-").GetComponent<MButton>().enable=false;
			// Set before the helpers run, so the shop cards are already relocked when the
			// highlight moves.
			stateTutorial = state;
			shopBtn.enable = false;
			Vector2 curPos = GameObject.Find("Main Camera").transform.position;

			// States are compared for equality, so at most one branch runs; any value outside 1 to
			// 22 gets only the common setup above.
			if (state == 1){
				Debug.Log ("TUTORIAL: "+state);
				ShowInfoMessage("TutorialStart", true);
			}
			if (state == 2){
				Debug.Log ("TUTORIAL: "+state);
				ShowFirstCard();
			}
			if (state == 3){
				Debug.Log ("TUTORIAL: "+state);
				ShowSelectTileMessage();
			}
			if (state == 4){
				Debug.Log ("TUTORIAL: "+state);
				ShowBuildBtn("TutorialStep1");
			}
			if (state == 5){
				Debug.Log ("TUTORIAL: "+state);
				ShowTab(4);
			}
			if (state == 6){
				Debug.Log ("TUTORIAL: "+state);
				ShowCard(2);
			}
			if (state == 7){
				Debug.Log ("TUTORIAL: "+state);
				ShowIndicator(1, "TutorialStep2");
			}
			if (state == 8){
				Debug.Log ("TUTORIAL: "+state);
				ShowInfoMessage("TutorialStep3");
			}
			if (state == 9){
				Debug.Log ("TUTORIAL: "+state);
				ShowTab(2);
			}
			if (state == 10){
				Debug.Log ("TUTORIAL: "+state);
				ShowCard(3);
			}
			if (state == 11){
				Debug.Log ("TUTORIAL: "+state);
				ShowIndicator(3, "TutorialStep4");
			}
			if (state == 12){
				Debug.Log ("TUTORIAL: "+state);
				ShowBuildBtn("TutorialStep5");
			}
			if (state == 13){
				Debug.Log ("TUTORIAL: "+state);
				ShowTab(5);
			}
			if (state == 14){
				Debug.Log ("TUTORIAL: "+state);
				ShowCard(4);
			}
			if (state == 15){
				Debug.Log ("TUTORIAL: "+state);
				ShowSelectTileMessage();
			}
			if (state == 16){
				Debug.Log ("TUTORIAL: "+state);
				ShowIndicator(2, "TutorialStep6");
			}
			if (state == 17){
				Debug.Log ("TUTORIAL: "+state);
				ShowBuildBtn("TuturialStep7");
			}
			if (state == 18){
				Debug.Log ("TUTORIAL: "+state);
				ShowTab(3);
			}
			if (state == 19){
				Debug.Log ("TUTORIAL: "+state);
				ShowCard(5);
			}
			if (state == 20){
				ShowSelectTileMessage();
				Debug.Log ("TUTORIAL: "+state);
			}
			if (state == 21){	
				// startgame is set before level so that the level setter opens the level-up window
				// for level 2.
				Game.instance.startgame = true;
				LevelController.instance.level=2;
				Debug.Log ("TUTORIAL: "+state);
			}
			if (state == 22){
				Debug.Log ("TUTORIAL: "+state);
				TutorialOver();
			}
		}
	}

	void TutorialOver(){
		DisableHighlight();
		// Invoke finds winTut by name, so renaming that method stops the win sound without a
		// compile error; it plays 0.3 seconds later.
		Invoke("winTut", 0.3f);
		shopBtn.enable = true;
		buildBtn.enable = true;
		tab.gameObject.GetComponent<TabBarScript>().btn1.enable =true;
		tab.gameObject.GetComponent<TabBarScript>().btn2.enable =true;
		tab.gameObject.GetComponent<TabBarScript>().btn3.enable =true;
		tab.gameObject.GetComponent<TabBarScript>().btn4.enable =true;
		tab.gameObject.GetComponent<TabBarScript>().btn5.enable =true;
		tab.gameObject.GetComponent<TabBarScript>().btn6.enable =true;
			
		infobox.SetActive(true);
		ShowTutorialText("TuturialStep8");
			
		// Each adds 1000 to the current amount rather than setting it.
		BCS.instance.SetEnergy(BCS.instance.energy+1000);
		BCS.instance.SetMoney(BCS.instance.money+1000);
		Game.instance.back_on = true;

		GameObject.Find ("Zoom-").GetComponent<MButton>().enable = true;		
		
		// Marks the tutorial as finished in the profile.
		MApplication.instance.profile.tutorial = 1;
		
		// Unlocks cards by the current level, since TutorialUnblock left only the last step's card
		// open.
		LevelController.instance.UnblocksBuildings();
		instance.TutorialActive = false;
	}




	// ============================
	// =========== HELPERS ========
	// ============================

	void ShowIndicator(int p, string tutorial_text){
		DisableHighlight();
		// Reflection looks up the public field indicator1, indicator2 or indicator3 by name; any
		// other p makes GetField return null and GetValue throw a NullReferenceException.
		GameObject ind = (GameObject)this.GetType().GetField("indicator"+p).GetValue(this);
		ind.GetComponent<ColorHighlight>().enabled=true;
		buildBtn.enable = false;
		ShowTutorialText(tutorial_text);
	}

	void ShowTutorialText(string tutorial_text){
		infobox.SetActive(true);
		GameObject.Find ("tutorialLabel").GetComponent<MLabel>().text = Localization.getText(tutorial_text);
	}

	void ShowCard(int cardindex){
		buildBtn.enable = false;
		DisableHighlight();
		// Same lookup for card1 to card5, so cardindex must be 1 to 5.
		MSprite c = (MSprite)this.GetType().GetField("card"+cardindex).GetValue(this);
		c.GetComponent<ColorHighlight>().enabled=true;
		infobox.SetActive(false);
		
	}

	void ShowBuildBtn(string text){
		infobox.SetActive(true);
		buildBtn.enable = true;
		DisableHighlight();
		buildBtn.GetComponent<ColorHighlight>().enabled=true;
		ShowTutorialText(text);
	}

	void ShowSelectTileMessage(){
		DisableHighlight();
		buildBtn.enable = false;
		ShowTutorialText("choose");		
	}

	void ShowFirstCard(){

		// Only the first tab button stays usable during this step.
		tab.gameObject.GetComponent<TabBarScript>().btn1.enable =true;
		tab.gameObject.GetComponent<TabBarScript>().btn2.enable =false;
		tab.gameObject.GetComponent<TabBarScript>().btn3.enable =false;
		tab.gameObject.GetComponent<TabBarScript>().btn4.enable =false;
		tab.gameObject.GetComponent<TabBarScript>().btn5.enable =false;
		tab.gameObject.GetComponent<TabBarScript>().btn6.enable =false;

		DisableHighlight();
		card1.gameObject.GetComponent<ColorHighlight>().enabled=true;
		buildBtn.enable = false;
		infobox.SetActive(false);
	}

	/// <summary>
	/// Leaves the build button enabled and highlighted, unlike the other text helpers.
	/// </summary>
	void ShowInfoMessage(string text, bool start = false){
		DisableHighlight();
		buildBtn.enable = true;
		if (!start){ 
			infobox.SetActive(true);
		}
		buildBtn.GetComponent<ColorHighlight>().enabled=true;
		ShowTutorialText(text);
	}

	void ShowTab(int tabindex){
		infobox.SetActive(true);
		// All six tab buttons are disabled so that only the tab named by tabindex can be pressed.
		tab.btn1.enable = false;
		tab.btn2.enable = false;
		tab.btn3.enable = false;
		tab.btn4.enable = false;
		tab.btn5.enable = false;
		tab.btn6.enable = false;

		DisableHighlight();

		// The field is looked up on the TabBarScript type by the name btn plus tabindex, so
		// tabindex must match a public btn field there.
		MButton btn = (MButton)tab.GetType().GetField("btn"+(tabindex)).GetValue(tab);
		btn.enable = true;
		btn.GetComponent<ColorHighlight>().enabled=true;
		buildBtn.enable = false;
	}
	


	/// <summary>
	/// Turns off every ColorHighlight this controller uses and sets each material tint back to
	/// white, so no element stays tinted after its highlight ends.
	/// </summary>
	void DisableHighlight(){
		buildBtn.GetComponent<ColorHighlight>().enabled=false;
		card1.GetComponent<ColorHighlight>().enabled=false;
		card2.GetComponent<ColorHighlight>().enabled=false;
		card3.GetComponent<ColorHighlight>().enabled=false;
		card4.GetComponent<ColorHighlight>().enabled=false;
		card5.GetComponent<ColorHighlight>().enabled=false;
		indicator1.GetComponent<ColorHighlight>().enabled=false;
		indicator3.GetComponent<ColorHighlight>().enabled=false;
		indicator2.GetComponent<ColorHighlight>().enabled=false;
		tab1.GetComponent<ColorHighlight>().enabled=false;
		tab2.GetComponent<ColorHighlight>().enabled=false;
		tab3.GetComponent<ColorHighlight>().enabled=false;
		tab4.GetComponent<ColorHighlight>().enabled=false;
		tab5.GetComponent<ColorHighlight>().enabled=false;
		tab6.GetComponent<ColorHighlight>().enabled=false;

		buildBtn.renderer.material.color = Color.white;
		card1.renderer.material.color = Color.white;
		card2.renderer.material.color = Color.white;
		card3.renderer.material.color = Color.white;
		indicator1.renderer.material.color = Color.white;
		indicator2.renderer.material.color = Color.white;
		indicator3.renderer.material.color = Color.white;
		tab1.renderer.material.color = Color.white;
		tab2.renderer.material.color = Color.white;
		tab3.renderer.material.color = Color.white;
		tab4.renderer.material.color = Color.white;
		tab5.renderer.material.color = Color.white;
		tab6.renderer.material.color = Color.white;
		card4.renderer.material.color = Color.white;
		card5.renderer.material.color = Color.white;
	}

	/// <summary>
	/// Called only through Invoke in TutorialOver.
	/// </summary>
	void winTut(){
		SoundController.instance.win.play();
	}

}
