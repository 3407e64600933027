/*
 * Builds the game's two scenes and its prefabs in code. Register hands Host a builder for
 * "Loading" and for "Game", and registers the Building and coin prefabs and the Light material
 * with Resources. BuildGame makes the camera, map, HUD, shop, windows and controllers. It wires
 * them by direct field assignment and, for numbered fields such as btn1 to btn6, card1 to card19
 * and tab1 to tab6, by reflection. Depth is set by z: the background at 10, tiles at 0, HUD at -2,
 * ZoomIn at -3, shop at -4, clouds at -5 and windows at -6, with the camera at -10.
 */
using UnityEngine;

/// <summary>
/// The scenes and prefabs, made in code as the editor would have saved them.
/// Objects are made in the order their Start should run; "Game" comes last.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each scene is handed to Host by name together with the method that builds it. The prefabs
	/// and the material are made at once and registered under the names given here.
	/// </summary>
	public static void Register()
	{
		Host.AddScene("Loading", BuildLoading);
		Host.AddScene("Game", BuildGame);

		// Prefabs and materials: the building fades in from alpha 0.
		GameObject building = new GameObject("Building");
		Art(building, "building", 150, 150).material.color = new Color(1, 1, 1, 0);
		building.AddComponent<MSprite>();
		building.AddComponent<BuildingScript>();
		building.AddComponent<TutorialStateCheck>();
		Resources.Register("Building", building);

		GameObject coin = new GameObject("coin");
		Art(coin, "coin", 40, 40);
		Resources.Register("coin", coin);

		Material light = new Material("Light");
		light.color = Color.white;
		Resources.Register("Light", light);
	}

	static void BuildLoading()
	{
		MainCamera();
		// Only the camera and the loading screen live in this scene. The tests press its Start!
		// button to move on to Game, after which the loading screen is gone.
		new GameObject("LoadingScreen").AddComponent<LoadingScreen>();
	}

	static void BuildGame()
	{
		MainCamera();

		// Map
		GameObject back = Obj("Background", null, 0, 0, 10);
		// At the 100 px a unit of Art, 2560 x 1440 px is 25.6 x 14.4 units. A z of 10 puts it
		// farthest from the camera at z -10.
		Art(back, "background", 2560, 1440);
		back.AddComponent<MSprite>();

		for(int i = 0; i < 12; i++)
		{
			// This lays out a 4 x 3 grid: i % 4 picks the column and i / 4 the row, 1.4 units
			// apart. For tile6 (i = 5), x = -3 + 1.4 = -1.6 and y = 0.9 - 1.4 = -0.5. The columns
			// run from -3 to 1.2 and the rows are 0.9, -0.5 and -1.9. Names count from 1, and the
			// tests build BuildingN on tileN.
			GameObject tile = Obj("tile" + (i + 1), null, -3 + 1.4f * (i % 4), 0.9f - 1.4f * (i / 4), 0);
			tile.tag = "grassTile";
			Tap(tile, "grass", 130, 130);
			tile.AddComponent<tileScript>();
		}
		for(int i = 0; i < 3; i++)
		{
			// The roads form one column of three at x 5.4, right of the grid, at y 2.2, 1.0 and
			// -0.2.
			GameObject road = Obj("road" + (i + 1), null, 5.4f, 2.2f - 1.2f * i, 0);
			Tap(road, "road", 120, 120);
			road.AddComponent<CreateRoad>();
		}
		GameObject silhouette = Obj("Silhouette", null, -5.4f, 0.6f, 0);
		Art(silhouette, "silhouette_base", 150, 150);
		// The picture is a child 0.3 up and 0.1 nearer the camera than its base. EmptyScript is
		// handed the child's MSprite directly.
		GameObject silhouetteImg = Obj("SilhouetteImg", silhouette.transform, 0, 0.3f, -0.1f);
		Art(silhouetteImg, "silhouette", 120, 180);
		silhouette.AddComponent<EmptyScript>().img = silhouetteImg.AddComponent<MSprite>();

		GameObject clouds = Obj("Clouds", null, 0, 0, -5);
		Art(clouds, "clouds", 1280, 300);
		clouds.AddComponent<PositionToCamera>();

		GameObject music = Obj("Music", null, 0, 0, 0);
		AudioSource musicSource = music.AddComponent<AudioSource>();
		musicSource.clip = new AudioClip { name = "music" };
		musicSource.loop = true;
		musicSource.Play();	// on awake, as with the clip a scene gives it
		music.AddComponent<MMusic>();

		// HUD: the indicators bar at the top left
		GameObject bar = Obj("Bar", null, 0, 0, -2);
		Art(bar, "bar", 900, 70);
		UI<MUIComponent>(bar, MUIComponent.AligmentType.TOP_LEFT);
		GameObject[] indicators = new GameObject[3];
		for(int i = 0; i < 3; i++)
		{
			// Local to the bar, the indicators sit at x -4.2, -2.8 and -1.4. Each ColorHighlight
			// starts disabled, as on the buttons, tabs and cards below.
			indicators[i] = Obj("indicator" + (i + 1), bar.transform, -4.2f + 1.4f * i, 0, -0.1f);
			Art(indicators[i], "indicator" + (i + 1), 50, 50);
			indicators[i].AddComponent<ColorHighlight>().enabled = false;
		}
		string[] labels = { "MoneyLabel", "PopulationLabel", "EnergyLabel", "ExpLabel", "LevelLabel", "HappyLabel", "BoostLabel" };
		for(int i = 0; i < labels.Length; i++)
		{
			// The first three labels sit 0.5 right of the three indicators, at -3.7, -2.3 and
			// -0.9. The rest continue 1.2 apart from -0.2: ExpLabel at -0.2, LevelLabel at 1.0,
			// HappyLabel at 2.2 and BoostLabel at 3.4. The order of the labels array therefore
			// fixes where each one appears.
			Label(labels[i], bar.transform, i < 3 ? -3.7f + 1.4f * i : -0.2f + 1.2f * (i - 3), 0, "0").gameObject.AddComponent<LabelUpLayer>();
		}

		// HUD: the buttons panel at the bottom right
		GameObject buttons = Obj("Buttons", null, 0, 0, -2);
		Art(buttons, "buttons", 440, 110);
		UI<MUIComponent>(buttons, MUIComponent.AligmentType.BOTTOM_RIGHT);
		// The four buttons sit at x -1.6, -0.55, 0.55 and 1.6 on the panel. Their names double as
		// texture names, and the tests find them by these names.
		GameObject buildBtn = Button("BuildBtn", buttons.transform, -1.6f, 0, 100, 100);
		buildBtn.AddComponent<OpenBuildWindow>();
		buildBtn.AddComponent<TutorialStateCheck>();
		buildBtn.AddComponent<ColorHighlight>().enabled = false;
		GameObject shopBtn = Button("ShopBtn", buttons.transform, -0.55f, 0, 100, 100);
		Button("Zoom-", buttons.transform, 0.55f, 0, 100, 100).AddComponent<ZoomOut>();
		Button("Help", buttons.transform, 1.6f, 0, 100, 100).AddComponent<HelpActivate>();

		// the whole view, taps there zoom back in; off until zoomed out
		GameObject zoomIn = Obj("ZoomIn", null, 0, 0, -3);
		// At 30 x 16 units the collider is larger than the view even at the zoomed-out
		// orthographic size 7 the Zoom test expects. On a 16:9 screen that view is 14 units high
		// and about 24.9 wide.
		zoomIn.AddComponent<BoxCollider2D>().size = new Vector2(30, 16);
		zoomIn.collider2D.enabled = false;
		zoomIn.AddComponent<ZoomIn>();

		GameObject character = Obj("Char", null, 0, 0, -2);
		// This sprite is loaded through Resources by path instead of being made by Art. Tap is
		// therefore not used, and the collider's 1.28 x 1.28 units are set by hand.
		character.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/pers_logo");
		character.AddComponent<BoxCollider2D>().size = new Vector2(1.28f, 1.28f);
		UI<MUIComponent>(character, MUIComponent.AligmentType.BOTTOM_LEFT);
		character.AddComponent<CharPicControl>();
		GameObject charName = Obj("CharName", character.transform, 0, -0.45f, -0.1f);
		charName.AddComponent<TextMesh>().text = "Trainer";
		charName.AddComponent<MeshRenderer>().enabled = false;
		charName.AddComponent<LabelUpLayer>();

		// Shop: six tabs, each showing a page of cards
		GameObject shop = Obj("BuildingTabBar", null, 0, 0, -4);
		// The shop is deactivated before anything is added to it. AddComponent passes a component
		// to Host.awake only when its object is active in the hierarchy, so the shop, its tabs,
		// pages and cards all wait. They are passed on when SetActive(true) first shows the shop.
		shop.SetActive(false);
		Art(shop, "shop", 1100, 560);
		UI<MUIComponent>(shop, MUIComponent.AligmentType.CENTER);
		TabBarScript tabBar = shop.AddComponent<TabBarScript>();
		GameObject[] tabs = new GameObject[6];
		tabBar.pages = new GameObject[6];
		for(int i = 0; i < 6; i++)
		{
			// The tabs run from x -3.75 to 3.75, 1.5 apart, across the top of the shop at y 2.2.
			tabs[i] = Button("btn" + (i + 1), shop.transform, -3.75f + 1.5f * i, 2.2f, 140, 60);
			tabs[i].AddComponent<TutorialStateCheck>();
			tabs[i].AddComponent<ColorHighlight>().enabled = false;
			// TabBarScript must have public fields btn1 to btn6. GetField finds only public fields
			// and returns null for any other name, and SetValue on that null throws.
			typeof(TabBarScript).GetField("btn" + (i + 1)).SetValue(tabBar, tabs[i].GetComponent<MButton>());
			tabBar.pages[i] = Obj("page" + (i + 1), shop.transform, 0, -0.3f, -0.1f);
			// Only page1 starts active, so the first tab's cards show when the shop opens.
			tabBar.pages[i].SetActive(i == 0);
		}
		Tap(Obj("ShopClose", shop.transform, 5.2f, 2.5f, -0.1f), "close", 60, 60).AddComponent<CloseBtn>();
		// Card n goes on page pageOfCard[n]. Cards 1-4 go on page1, 5-7 on page2, 8-10 on page3,
		// 11-13 on page4, 14-16 on page5 and 17-19 on page6. Index 0 is never read.
		int[] pageOfCard = { 0, 0, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5 };
		GameObject[] cards = new GameObject[20];
		// Cards are numbered 1 to 19 to match their image names and LevelController's card fields,
		// so cards[0] stays null.
		for(int n = 1; n <= 19; n++)
		{
			Transform page = tabBar.pages[pageOfCard[n]].transform;
			// A card's x comes from how many cards its page already holds: -3.3, -1.1, 1.1, then
			// 3.3. Each card is named by its number, which is the name the tests click.
			cards[n] = Obj(n.ToString(), page, -3.3f + 2.2f * page.childCount, 0, -0.1f);
			// the card's picture is the building's, 100 px: the collider's default size
			cards[n].AddComponent<SpriteRenderer>();
			cards[n].AddComponent<BoxCollider2D>();
			cards[n].AddComponent<MSprite>().src = "image/build" + n;
			cards[n].AddComponent<SelectScript>();
			cards[n].AddComponent<DisableCards>();
			cards[n].AddComponent<BuyCardScript>();
			cards[n].AddComponent<ColorHighlight>().enabled = false;
			cards[n].AddComponent<TutorialStateCheck>();
		}

		// Windows
		GameObject buildingCard = Window("BuildingCard", 600, 400, false);
		InfoCardScript infoCard = buildingCard.AddComponent<InfoCardScript>();
		infoCard.nameLabel = Label("NameLabel", buildingCard.transform, 0, 1.4f, "");
		infoCard.timeLabel = Label("TimeLabel", buildingCard.transform, 0, 0.7f, "");
		GameObject progressBar = Obj("ProgressBar", buildingCard.transform, 0, 0.1f, -0.1f);
		Art(progressBar, "progress", 400, 30);
		infoCard.progressBar = progressBar.AddComponent<MSprite>();
		Tap(Obj("Boost", buildingCard.transform, -0.6f, -1.2f, -0.1f), "boost", 160, 70).AddComponent<BtnBuyBoost>();
		infoCard.boostLabel = Label("BoostCostLabel", buildingCard.transform, 0.6f, -1.2f, "");
		Tap(Obj("CloseBtn", buildingCard.transform, 2.7f, 1.7f, -0.1f), "close", 60, 60).AddComponent<CloseBtn>();

		GameObject notEnough = Window("NotEnough", 500, 300, false);
		NotEnoughScript notEnoughScript = notEnough.AddComponent<NotEnoughScript>();
		notEnough.AddComponent<CloseInfobox>();
		notEnoughScript.icons = new GameObject[2];
		// Both icons share one spot. The tests expect only the icon for the missing resource to be
		// active.
		notEnoughScript.icons[0] = Obj("money", notEnough.transform, 0, 0.3f, -0.1f);
		Art(notEnoughScript.icons[0], "money", 80, 80);
		notEnoughScript.icons[1] = Obj("gems", notEnough.transform, 0, 0.3f, -0.1f);
		Art(notEnoughScript.icons[1], "gems", 80, 80);

		GameObject levelUp = Window("LevelUpWindow", 600, 450, false);
		LevelUpWindow levelUpWindow = levelUp.AddComponent<LevelUpWindow>();
		levelUpWindow.levelLabel = Label("NewLevelLabel", levelUp.transform, 0, 1.6f, "");
		levelUpWindow.cards = new MSprite[3];
		for(int i = 0; i < 3; i++)
		{
			// The three slots sit at x -1.6, 0 and 1.6, and the window's cards array keeps their
			// MSprites in that order.
			GameObject slot = Obj("slot" + (i + 1), levelUp.transform, -1.6f + 1.6f * i, 0, -0.1f);
			Art(slot, "slot", 150, 200);
			levelUpWindow.cards[i] = slot.AddComponent<MSprite>();
		}
		GameObject close = Obj("Close", levelUp.transform, 0, -1.7f, -0.1f);
		Tap(close, "close", 160, 60);
		close.AddComponent<CloseBtn>();
		close.AddComponent<TutorialStateCheck>();

		GameObject infobox = Window("info_dialog", 700, 160, true);
		// This overrides the centre alignment that Window gave the popup, keeping it at the top
		// centre with padding (0, -90).
		infobox.GetComponent<MPopup>().aligment = MUIComponent.AligmentType.TOP_CENTER;
		infobox.GetComponent<MPopup>().aligmentPadding = new Vector2(0, -90);
		infobox.AddComponent<TutorialStateCheck>();
		Label("tutorialLabel", infobox.transform, 0, 0.3f, "");
		Tap(Obj("Ok", infobox.transform, 2.6f, -0.5f, -0.1f), "ok", 120, 60).AddComponent<OkBtn>();

		// Controllers
		BCS bcs = Obj("BuildingController", null, 0, 0, 0).AddComponent<BCS>();
		bcs.selecter = shop;
		bcs.infoCard = infoCard;

		Obj("JSONController", null, 0, 0, 0).AddComponent<JSONController>();

		LevelController levelController = Obj("LevelController", null, 0, 0, 0).AddComponent<LevelController>();
		// LevelController needs public fields card1 to card19. Each receives the BuyCardScript of
		// the card with that number.
		for(int n = 1; n <= 19; n++)
		{
			typeof(LevelController).GetField("card" + n).SetValue(levelController, cards[n].GetComponent<BuyCardScript>());
		}

		TutorialController tutorial = Obj("TutorialController", null, 0, 0, 0).AddComponent<TutorialController>();
		tutorial.infobox = infobox;
		tutorial.tab = tabBar;
		tutorial.shopBtn = shopBtn.GetComponent<MButton>();
		tutorial.buildBtn = buildBtn.GetComponent<MButton>();
		// The tutorial's card numbers are its own: card2 is card 11, card3 is card 5, card4 is
		// card 14 and card5 is card 8.
		tutorial.card1 = cards[1].GetComponent<MSprite>();
		tutorial.card2 = cards[11].GetComponent<MSprite>();
		tutorial.card3 = cards[5].GetComponent<MSprite>();
		tutorial.card4 = cards[14].GetComponent<MSprite>();
		tutorial.card5 = cards[8].GetComponent<MSprite>();
		tutorial.indicator1 = indicators[0];
		tutorial.indicator2 = indicators[1];
		tutorial.indicator3 = indicators[2];
		for(int i = 0; i < 6; i++)
		{
			typeof(TutorialController).GetField("tab" + (i + 1)).SetValue(tutorial, tabs[i]);
		}

		GameObject sounds = Obj("SoundController", null, 0, 0, 0);
		SoundController soundController = sounds.AddComponent<SoundController>();
		// Each name is both the child's name and a public SoundController field, which receives
		// the child's MSound.
		foreach(string field in new string[] { "win", "coin", "build", "ambience", "TapInBuildingSound" })
		{
			GameObject sound = Obj(field, sounds.transform, 0, 0, 0);
			// The AudioSource is added first, with playOnAwake off, so it is already on the object
			// when MSound is added. Because the object is active, MSound is then passed to
			// Host.awake.
			sound.AddComponent<AudioSource>().playOnAwake = false;
			typeof(SoundController).GetField(field).SetValue(soundController, sound.AddComponent<MSound>());
		}
		soundController.win.audio.clip = new AudioClip { name = "win", length = 1 };
		soundController.ambience.audio.clip = new AudioClip { name = "ambience" };
		soundController.ambience.audio.loop = true;

		WindowsController windows = Obj("WindowsController", null, 0, 0, 0).AddComponent<WindowsController>();
		windows.indicators = bar;
		windows.buttons = buttons;
		windows.notResWindow = notEnough;
		windows.levelUp = levelUp;
		windows.infobox = infobox;

		Obj("HighlightController", null, 0, 0, 0).AddComponent<HighlightController>();

		// Last, so that every other Start has run when the game starts the tutorial.
		GameObject game = Obj("Game", null, 0, 0, 0);
		// As with the sounds, the AudioSource goes on before MSound.
		game.AddComponent<AudioSource>();
		game.AddComponent<MSound>();
		game.AddComponent<Game>().back = back;
	}

	static void MainCamera()
	{
		// The camera sits 10 in front of z 0. An orthographic size of 3.6 shows 7.2 units, which
		// is 720 px of art at 100 px a unit.
		GameObject go = Obj("Main Camera", null, 0, 0, -10);
		go.tag = "MainCamera";
		go.AddComponent<Camera>().orthographicSize = 3.6f;
	}

	// An object under parent (or at the root) at that local position.
	static GameObject Obj(string name, Transform parent, float x, float y, float z)
	{
		// Parenting comes before the position. SetParent keeps the world position by default, so
		// setting the position first would turn (x, y, z) into a world place rather than one
		// relative to parent. A null parent leaves the object at the root.
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A blank w x h pixel sprite (100 px a unit) named name, drawn by a new SpriteRenderer.
	static SpriteRenderer Art(GameObject go, string name, int w, int h)
	{
		// The texture is only a size and a name. The sprite covers all of it with its pivot at the
		// centre, so the object's position marks the middle of the art.
		Texture2D texture = new Texture2D(w, h);
		texture.name = name;
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		renderer.sprite = Sprite.Create(texture, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
		return renderer;
	}

	// A sprite that takes taps.
	static GameObject Tap(GameObject go, string name, int w, int h)
	{
		Art(go, name, w, h);
		// The collider matches the sprite at pixels over 100, so 130 px gives 1.3 units.
		go.AddComponent<BoxCollider2D>().size = new Vector2(w / 100f, h / 100f);
		return go;
	}

	static GameObject Button(string name, Transform parent, float x, float y, int w, int h)
	{
		// Buttons sit 0.1 nearer the camera than their parent, and the name is also used as the
		// texture name.
		GameObject go = Obj(name, parent, x, y, -0.1f);
		Tap(go, name, w, h);
		go.AddComponent<MButton>();
		return go;
	}

	static MLabel Label(string name, Transform parent, float x, float y, string text)
	{
		// Labels go 0.2 nearer, in front of buttons and art at 0.1.
		GameObject go = Obj(name, parent, x, y, -0.2f);
		go.AddComponent<TextMesh>().text = text;
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<MLabel>();
	}

	// A widget kept at that place of the view.
	static T UI<T>(GameObject go, MUIComponent.AligmentType aligment) where T : MUIComponent, new()
	{
		// The new() constraint is there because AddComponent requires it.
		T ui = go.AddComponent<T>();
		ui.aligment = aligment;
		return ui;
	}

	// A popup window in the middle of the view, with a collider so taps stop on it.
	static GameObject Window(string name, int w, int h, bool active)
	{
		// At z -6 a window is nearer the camera than the shop at -4 and the HUD at -2.
		GameObject go = Obj(name, null, 0, 0, -6);
		// This is set before Tap and UI add their components. On a hidden window those components
		// are therefore not passed to Host.awake until the window is shown.
		go.SetActive(active);
		Tap(go, name, w, h);
		UI<MPopup>(go, MUIComponent.AligmentType.CENTER);
		return go;
	}
}
