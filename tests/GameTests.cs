/*
 * xUnit facts that drive the built game through Play and Host. Each begins with Play.Loading,
 * Play.NewGame or Play.AfterTutorial, taps objects by the names Scenes gives them, and advances
 * time with Host.Frame and Host.Wait. It then checks controller fields, labels, which objects are
 * shown, and the saved profile. Every test ends by asserting Host.errors is empty, so any entry
 * there fails it even when the other checks pass.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, run through play's scenes as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Find skips objects not active in the hierarchy. Go therefore gives null for a hidden object,
	/// and Active means shown, not merely existing.
	/// </summary>
	static GameObject Go(string name) { return GameObject.Find(name); }
	static bool Active(string name) { return GameObject.Find(name) != null; }
	static BuildingScript Building(string name) { return Play.Get<BuildingScript>(name); }

	// Open the shop, the tab, the card, then tap the tile.
	static void Build(string tab, string card, string tile) { Play.Click("BuildBtn", tab, card, tile); }

	// Frames until the building is finished (at most a minute).
	static void WaitDone(BuildingScript b) { for(int i = 0; i < 1800 && !b.buildDone; i++) Host.Frame(); Assert.True(b.buildDone); }

	[Fact]
	public void LoadingScreen()
	{
		// The game scene's controllers must not exist before Start! is pressed. Afterwards the
		// loading screen is gone and a new game sits at tutorial step 1.
		Play.Loading();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Null(Go("BuildingController"));
		Assert.True(Host.Press("Start!"));
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotNull(Go("BuildingController"));
		Assert.Null(Go("LoadingScreen"));
		Assert.Equal(1, TutorialController.instance.stateTutorial);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Layout()
	{
		Play.NewGame();
		MApplication app = MApplication.instance;
		// 1280x720 less a banner of 720*50/320 at the bottom
		Assert.Equal(new Rect(0, 112.5f, 1280, 607.5f).ToString(), app.viewArea.ToString());
		Assert.Equal(1f, app.scaleFactor);
		Assert.Equal(3.6f, Camera.main.orthographicSize, 3);
		Assert.Contains("gui: texture banner/banner (x:0, y:608, w:1280, h:112)", Host.Show());

		// In portrait the scale is 1080 / 720 = 1.5. The size 6.4 is half of 1280 px at 100 px a
		// unit, just as 3.6 is half of 720.
		Host.Resize(1080, 1920);
		// portrait: 720x1280 design, banner 168.75 px
		Assert.Equal(1.5f, app.scaleFactor, 3);
		Assert.Equal(6.4f, Camera.main.orthographicSize, 3);
		Rect view = app.worldViewArea;
		Bounds back = Go("Background").renderer.bounds;
		// The background must cover the whole world view on both axes, with its height exactly the
		// view's. The buttons panel must sit flush in the bottom right corner.
		Assert.True(back.min.x <= view.x + 1e-3f && back.max.x >= view.xMax - 1e-3f);
		Assert.True(back.min.y <= view.y + 1e-3f && back.max.y >= view.yMax - 1e-3f);
		Assert.Equal(view.yMax - view.y, back.size.y, 3);
		Bounds buttons = Go("Buttons").renderer.bounds;
		Assert.Equal(view.xMax, buttons.max.x, 3);
		Assert.Equal(view.y, buttons.min.y, 3);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SaveAndRestore()
	{
		Play.NewGame();
		BCS bcs = BCS.instance;
		// levels.xml item 0
		Assert.Equal(new[] { 1000, 20, 20 }, new[] { bcs.money, bcs.energy, bcs.gems });
		Play.Click("BuildBtn", "1", "tile1");
		Vector3 at = Go("tile1").transform.position;
		JSONController.instance.SaveTilesData("tile2", false);	// a free tile saved stays free

		// After the restart the house's costs stay paid: 1000 - 100 = 900 money and 20 - 5 = 15
		// energy. Its building comes back at tile1's x and y with z -1.
		Play.Restart();
		bcs = BCS.instance;
		// house: cost 100, energy -5, population 10, happy 2, exp 20
		Assert.Equal(new[] { 900, 15, 20, 10, 2, 20 }, new[] { bcs.money, bcs.energy, bcs.gems, bcs.population, bcs.happy, bcs.exp });
		BuildingScript b = Building("Building1");
		Assert.Equal(1, b.type);
		Assert.Equal(new Vector3(at.x, at.y, -1).ToString(), b.transform.position.ToString());
		Assert.True(Play.Get<tileScript>("tile1").buildFlag);
		Assert.False(Play.Get<tileScript>("tile2").buildFlag);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BuildShop()
	{
		Play.AfterTutorial();
		// The shop starts hidden, and each tab shows its own page and hides the others.
		Assert.False(Active("BuildingTabBar"));
		Play.Click("BuildBtn");
		Assert.True(Active("BuildingTabBar"));
		Play.Click("btn2");
		Assert.True(Active("page2"));
		Assert.False(Active("page1") || Active("page3"));
		Play.Click("btn1");
		Assert.True(Active("page1"));
		Assert.False(Active("page2"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ChooseCard()
	{
		Play.AfterTutorial();
		// Picking a card closes the shop and enters build mode, tinting free tiles green. tile1,
		// which holds Building1 after the tutorial, stays white.
		Play.Click("BuildBtn", "btn1", "1");
		Assert.False(Active("BuildingTabBar"));
		Assert.True(Game.instance.buildFlag);
		Assert.Equal(Color.green, Go("tile6").renderer.material.color);
		Assert.Equal(Color.white, Go("tile1").renderer.material.color);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PlaceBuilding()
	{
		Play.AfterTutorial();
		BCS bcs = BCS.instance;
		// These snapshots are taken before building, so the checks go by difference and do not
		// depend on what the tutorial left.
		int money = bcs.money, energy = bcs.energy, population = bcs.population, exp = bcs.exp;
		Build("btn1", "1", "tile6");
		// house: cost 100, energy -5, population 10, exp 20
		Assert.Equal(new[] { money - 100, energy - 5, population + 10, exp + 20 }, new[] { bcs.money, bcs.energy, bcs.population, bcs.exp });
		Assert.False(Game.instance.buildFlag);
		Assert.True(Play.Get<tileScript>("tile6").buildFlag);
		Assert.Equal("image/build1", (Go("Building6").renderer as SpriteRenderer).sprite.name);
		BaseProfile profile = MApplication.instance.profile;
		Assert.Contains("\"tile6\"", profile.tilesJSON);
		Assert.Contains("\"6\"", profile.buildingsJSON);
		Assert.Contains("\"money\":" + (money - 100), profile.playerJSON);

		// too little money: the not-enough window with the money icon
		bcs.SetMoney(50);
		// SetMoney(50) leaves money under the house's 100. Tile7 therefore stays free, no
		// Building7 appears, and money is unchanged at 50.
		Build("btn1", "1", "tile7");
		Assert.True(Active("NotEnough"));
		Assert.True(Active("money"));
		Assert.False(Active("gems"));
		Assert.False(Play.Get<tileScript>("tile7").buildFlag);
		Assert.Null(Go("Building7"));
		Assert.Equal(50, bcs.money);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Countdown()
	{
		Play.AfterTutorial();
		Host.Wait(41);	// the tutorial's buildings finish (armory: 40 s)
		Build("btn1", "1", "tile6");
		Play.Click("Building6");
		Assert.True(Active("BuildingCard"));
		// Three seconds in, the label reads 7, so the house takes 10 s in all. Eight more seconds
		// (11 in all) pass its end, and the card closes on its own when the build finishes.
		Host.Wait(3);
		Assert.Equal("House", Play.Get<MLabel>("NameLabel").text);
		Assert.Equal("7", Play.Get<MLabel>("TimeLabel").text);
		Assert.Equal("2", Play.Get<MLabel>("BoostCostLabel").text);
		Assert.False(Building("Building6").buildDone);
		Host.Wait(8);
		Assert.True(Building("Building6").buildDone);
		Assert.False(Active("BuildingCard"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Boost()
	{
		Play.AfterTutorial();
		BCS bcs = BCS.instance;
		Assert.Equal(20, bcs.gems);
		// armory: boostcost 4
		Play.Click("Building5", "Boost");
		// 20 - 4 = 16 gems, saved to the profile at once. Boosting also finishes the armory and
		// closes its card.
		Assert.Equal(16, bcs.gems);
		Assert.Contains("\"gems\":16", MApplication.instance.profile.playerJSON);
		Assert.True(Building("Building5").buildDone);
		Assert.False(Active("BuildingCard"));

		// too few gems: the not-enough window with the gems icon
		bcs.gems = 1;
		// With 1 gem the boost of Building4 is refused: gems and its build stay as they were.
		Play.Click("Building4", "Boost");
		Assert.Equal(1, bcs.gems);
		Assert.False(Building("Building4").buildDone);
		Assert.True(Active("NotEnough"));
		Assert.True(Active("gems"));
		Assert.False(Active("money"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Income()
	{
		Play.NewGame();
		Play.Click("BuildBtn", "1", "tile1");
		BuildingScript house = Building("Building1");
		WaitDone(house);
		// house: incomeSum 10 every incomeTime 30 s
		int money = BCS.instance.money;
		// Nothing is paid 29 s after the build ends. By 29.8 s the first 10 is in and a
		// coin(Clone) is shown, and it is gone again 0.5 s later.
		Host.Wait(29);
		Assert.Equal(money, BCS.instance.money);
		Assert.Null(Go("coin(Clone)"));
		Host.Wait(0.8f);
		Assert.Equal(money + 10, BCS.instance.money);
		Assert.NotNull(Go("coin(Clone)"));
		Host.Wait(0.5f);
		Assert.Null(Go("coin(Clone)"));
		// the next after incomeTime again, counted from the end of the coin's 2 s
		Host.Wait(30.5f);
		// 30.5 s later the second payout is still due. It comes within the next second, bringing
		// money to + 20, and is saved to the profile.
		Assert.Equal(money + 10, BCS.instance.money);
		Host.Wait(1);
		Assert.Equal(money + 20, BCS.instance.money);
		Assert.Contains("\"money\":" + (money + 20), MApplication.instance.profile.playerJSON);
		// paused across the payout second, it pays once resumed
		Game.instance.pauseFlag = true;
		Host.Wait(33);
		Game.instance.pauseFlag = false;
		Host.Frame();
		Assert.Equal(money + 30, BCS.instance.money);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TapSound()
	{
		Play.AfterTutorial();
		BuildingScript sheepfold = Building("Building2");
		// Building2 from the tutorial is type 11, whose sound is sounds/sheep. Tapping it once
		// finished plays that sound and opens no card.
		Assert.Equal(11, sheepfold.type);
		WaitDone(sheepfold);
		Play.Click("Building2");
		AudioSource tap = SoundController.instance.TapInBuildingSound.audio;
		Assert.Equal("sounds/sheep", tap.clip.name);
		Assert.True(tap.isPlaying);
		Assert.False(Active("BuildingCard"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LevelUp()
	{
		Play.AfterTutorial();
		LevelController levels = LevelController.instance;
		Assert.Equal(2, levels.level);
		// card6 is locked at level 2.
		Assert.False(levels.card6.collider2D.enabled);
		// exp 125 + barracks 30 + farm 25 + armory 35 reaches 200: level 3
		Build("btn1", "4", "tile6");
		Build("btn1", "2", "tile7");
		// 125 + 30 + 25 = 180 is still short of 200, so the level changes only with the armory's
		// 35, reaching 215.
		Assert.Equal(2, LevelController.instance.level);
		Build("btn3", "8", "tile8");
		Assert.Equal(3, LevelController.instance.level);
		Assert.True(Active("LevelUpWindow"));
		LevelUpWindow window = Play.Get<LevelUpWindow>("LevelUpWindow");
		Assert.Equal("3", window.levelLabel.text);
		// The window shows the three cards that level 3 unlocks: 6, 7 and 9. card6 becomes
		// tappable, while card3 stays blocked.
		Assert.Equal(new[] { "image/build6", "image/build7", "image/build9" }, new[] { window.cards[0].src, window.cards[1].src, window.cards[2].src });
		Assert.False(levels.card6.blockState);
		Assert.True(levels.card6.collider2D.enabled);
		Assert.True(levels.card3.blockState);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void HudLabels()
	{
		Play.NewGame();
		Play.Click("BuildBtn", "1", "tile1");
		// One more frame runs before reading the labels.
		Host.Frame();
		BCS bcs = BCS.instance;
		// 900 = 1000 - 100 and 15 = 20 - 5 after the house. Exp and happy are compared with BCS
		// rather than with fixed numbers.
		Assert.Equal("900", Play.Get<MLabel>("MoneyLabel").text);
		Assert.Equal("10", Play.Get<MLabel>("PopulationLabel").text);
		Assert.Equal("15", Play.Get<MLabel>("EnergyLabel").text);
		Assert.Equal(bcs.exp.ToString(), Play.Get<MLabel>("ExpLabel").text);
		Assert.Equal("1", Play.Get<MLabel>("LevelLabel").text);
		Assert.Equal(bcs.happy.ToString(), Play.Get<MLabel>("HappyLabel").text);
		Assert.Equal("20", Play.Get<MLabel>("BoostLabel").text);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Tutorial()
	{
		Play.NewGame();
		TutorialController tutorial = TutorialController.instance;
		Assert.True(tutorial.TutorialActive);
		// step 1: the build button blinks, zoom and shop are locked
		Assert.True(Go("BuildBtn").GetComponent<ColorHighlight>().enabled);
		Assert.False(Go("Zoom-").collider2D.enabled);
		Assert.False(Go("ShopBtn").collider2D.enabled);
		BCS bcs = BCS.instance;
		int money = 0, energy = 0;
		// Each tutorial click advances stateTutorial by one, to i + 2. Money and energy are
		// snapshotted just before the last click, so the reward is measured alone.
		for(int i = 0; i < Play.tutorial.Length; i++)
		{
			if(i == Play.tutorial.Length - 1) { money = bcs.money; energy = bcs.energy; }
			Play.Click(Play.tutorial[i]);
			Host.Frame();	// a new building starts
			Assert.Equal(i + 2, tutorial.stateTutorial);
			if(i == 0)
			{
				// step 2: only card 1 and its tab
				Assert.True(Go("1").GetComponent<ColorHighlight>().enabled);
				Assert.False(Go("btn2").collider2D.enabled);
				Assert.False(Go("BuildBtn").collider2D.enabled);
			}
			if(i == 3)
			{
				// step 5: tab 4 blinks, the others are locked
				Assert.True(Go("btn4").GetComponent<ColorHighlight>().enabled);
				Assert.False(Go("btn1").collider2D.enabled);
				Assert.True(LevelController.instance.card1.blockState);
				Assert.False(LevelController.instance.card11.blockState);
			}
		}
		// the reward
		Assert.False(tutorial.TutorialActive);
		// The reward is exactly 1000 of each. The profile marks the tutorial done, and Zoom- takes
		// taps again.
		Assert.Equal(money + 1000, bcs.money);
		Assert.Equal(energy + 1000, bcs.energy);
		Assert.Equal(1, MApplication.instance.profile.tutorial);
		Assert.Equal("The tutorial is over! Here are 1000 coins and 1000 energy.", Play.Get<MLabel>("tutorialLabel").text);
		Assert.True(Go("Zoom-").collider2D.enabled);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Zoom()
	{
		Play.AfterTutorial();
		// Zooming out hides the HUD and widens the camera to 7. Tapping ZoomIn restores 3.6 and
		// turns ZoomIn's collider off again.
		Play.Click("Zoom-");
		Assert.False(Active("Bar") || Active("Buttons"));
		Assert.Equal(7f, Camera.main.orthographicSize);
		Play.Click("ZoomIn");
		Assert.True(Active("Bar") && Active("Buttons"));
		Assert.Equal(3.6f, Camera.main.orthographicSize, 3);
		Assert.False(Go("ZoomIn").collider2D.enabled);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void HelpAndCharacter()
	{
		Play.AfterTutorial();
		Play.Click("Help");
		// Each tap on Help toggles helpFlag and its own green tint.
		Assert.True(Game.instance.helpFlag);
		Assert.Equal(Color.green, Go("Help").renderer.material.color);
		Play.Click("Help");
		Assert.False(Game.instance.helpFlag);
		Assert.Equal(Color.white, Go("Help").renderer.material.color);

		float bar = Go("Bar").transform.position.x, buttons = Go("Buttons").transform.position.x;
		Play.Click("Char", "Char");	// the second tap comes while moving
		Host.Wait(1);
		// After one second the bar and buttons are 10 units left, so the second tap did not send
		// them back. A later tap returns both to where they started.
		Assert.Equal(bar - 10, Go("Bar").transform.position.x, 3);
		Assert.Equal(buttons - 10, Go("Buttons").transform.position.x, 3);
		Play.Click("Char");
		Host.Wait(1);
		Assert.Equal(bar, Go("Bar").transform.position.x, 3);
		Assert.Equal(buttons, Go("Buttons").transform.position.x, 3);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WindowsClose()
	{
		Play.AfterTutorial();
		// The info dialog is still open after the tutorial. Ok, CloseBtn and a tap on NotEnough
		// itself each close their own window.
		Assert.True(Active("info_dialog"));
		Play.Click("Ok");
		Assert.False(Active("info_dialog"));
		Play.Click("Building1");
		Assert.True(Active("BuildingCard"));
		Play.Click("CloseBtn");
		Assert.False(Active("BuildingCard"));
		WindowsController.instance.notResWindow.SetActive(true);
		Play.Click("NotEnough");
		Assert.False(Active("NotEnough"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Rails()
	{
		Play.NewGame();
		Assert.True(Host.Enter("road1", -20, 20));	// in at the top left
		// Entering alone leaves the road sprite. After leaving at the opposite corner, road1 shows
		// image/rails_1 while road2 keeps its road sprite.
		Assert.Equal("road", (Go("road1").renderer as SpriteRenderer).sprite.name);
		Assert.True(Host.Exit("road1", 20, -20));	// out at the bottom right
		Assert.Equal("image/rails_1", (Go("road1").renderer as SpriteRenderer).sprite.name);
		Assert.Equal("road", (Go("road2").renderer as SpriteRenderer).sprite.name);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SoundsAndMusic()
	{
		// a program started on a save with its own volumes
		Play.Loading();
		new BaseProfile { soundVolume = 0.3f, musicVolume = 0.6f };	// into PlayerPrefs
		Play.Restart();
		// The volumes saved before Restart reach the music at 0.6 and every sound at 0.3:
		// ambience, Game's own source and the build sound.
		AudioSource music = Go("Music").audio, ambience = Go("ambience").audio;
		Assert.True(music.isPlaying);
		Assert.Equal(0.6f, music.volume);
		Assert.True(ambience.isPlaying);
		Assert.Equal(0.3f, ambience.volume);
		Assert.Equal(0.3f, Go("Game").audio.volume);
		Play.Click("BuildBtn", "1", "tile1");
		Host.Frame();
		Assert.True(Go("build").audio.isPlaying);
		Assert.Equal(0.3f, Go("build").audio.volume);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LayersAndTexts()
	{
		Play.NewGame();
		Assert.Equal("back", Go("Background").renderer.sortingLayerName);
		Assert.Equal("main", Go("SilhouetteImg").renderer.sortingLayerName);
		Assert.Equal("ui", Go("Bar").renderer.sortingLayerName);
		Assert.Equal("ui", Go("BuildBtn").renderer.sortingLayerName);
		Assert.Equal("popup", Go("info_dialog").renderer.sortingLayerName);
		Renderer name = Go("CharName").renderer;
		Assert.Equal("ui", name.sortingLayerName);
		// CharName draws on the same ui layer as Char, one sorting order above it.
		Assert.Equal(Go("Char").renderer.sortingOrder + 1, name.sortingOrder);
		Assert.Equal("Welcome! Press the build button to open the shop.", Play.Get<MLabel>("tutorialLabel").text);
		// a scene with no background still sorts its layers
		Game.instance.back = null;
		Game.instance.distribToLayer();
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void UiKit()
	{
		Play.NewGame();
		// a locked button: half transparent, takes no tap
		MButton shop = Play.Get<MButton>("ShopBtn");
		// A locked button is drawn at alpha 0.5, and Host.Click reports the tap as not taken.
		Assert.Equal(0.5f, shop.alpha);
		Assert.False(Host.Click("ShopBtn"));
		// pressing shrinks the button to 80 % until released
		MButton help = Play.Get<MButton>("Help");
		// The scale is read before pressing, so the 0.8 factor is checked against whatever the
		// layout set.
		float scale = help.scaleX;
		Assert.True(Host.Mouse(help.gameObject, "OnMouseDown", 0, 0));
		Assert.Equal(scale * 0.8f, help.scaleX, 4);
		Assert.Equal(scale * 0.8f, help.scaleY, 4);
		Assert.True(Host.Mouse(help.gameObject, "OnMouseUp", 0, 0));
		Assert.Equal(scale, help.scaleX, 4);
		// the game paused: time stands still
		Play.Click("BuildBtn", "1", "tile1");
		Host.Frame();
		float timer = Building("Building1").buildingTimer;
		// While MApplication is paused, three seconds leave buildingTimer unchanged; once resumed,
		// it goes down.
		MApplication.instance.pause = true;
		Host.Wait(3);
		Assert.Equal(timer, Building("Building1").buildingTimer);
		MApplication.instance.pause = false;
		Host.Wait(3);
		Assert.True(Building("Building1").buildingTimer < timer);
		Assert.Empty(Host.errors);
	}
}
