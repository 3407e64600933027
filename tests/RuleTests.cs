using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the game rests on: balances, thresholds, locks, saves and the UI kit.
/// </summary>
public class RuleTests
{
	static BuyCardScript Card(int n)
	{
		return (BuyCardScript)typeof(LevelController).GetField("card" + n).GetValue(LevelController.instance);
	}

	static int Keys(string json)
	{
		using (JsonDocument doc = JsonDocument.Parse(json)) return doc.RootElement.EnumerateObject().Count();
	}

	static void Near(float expected, float actual)
	{
		Assert.Equal(expected, actual, 3);
	}

	// A house (card 1: cost 100, energy -5) on a free tile with that money and energy.
	[Theory]
	[InlineData(100, 50, true, 0)]	// money exactly the cost
	[InlineData(99, 50, false, 1)]	// one short: the money icon
	[InlineData(500, 5, true, 0)]	// energy exactly enough
	[InlineData(500, 4, false, 0)]	// one short: the window, no icon set
	public void PlacementNeedsTheExactBalance(int money, int energy, bool built, int icon)
	{
		Play.AfterTutorial();
		BCS.instance.money = money;
		BCS.instance.energy = energy;
		Play.Click("BuildBtn", "btn1", "1", "tile6");
		NotEnoughScript window = WindowsController.instance.notResWindow.GetComponent<NotEnoughScript>();
		Assert.Equal(!built, window.gameObject.activeSelf);
		Assert.Equal(built, GameObject.Find("Building6") != null);
		Assert.Equal(built, Play.Get<tileScript>("tile6").buildFlag);
		Assert.Equal(built ? 6 : 5, Object.FindObjectsOfType(typeof(BuildingScript)).Length);
		Assert.Equal(built ? money - 100 : money, BCS.instance.money);
		Assert.Equal(built ? energy - 5 : energy, BCS.instance.energy);
		Assert.False(Game.instance.buildFlag);
		// both icons stay as made unless the money icon is chosen
		Assert.True(window.icons[0].activeSelf);
		Assert.Equal(icon != 1, window.icons[1].activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LevelRisesAtThresholdsOnlyAndUnlocksCards()
	{
		Play.NewGame();
		MApplication.instance.profile.tutorial = 1;
		Play.Restart();
		int[][] cards = { null, new[] { 1, 4, 13 }, new[] { 2, 5, 8 }, new[] { 6, 7, 9 }, new[] { 3, 10, 11 },
			new[] { 12, 14 }, new[] { 15, 16 }, new[] { 17, 18, 19 } };
		int[,] steps = { { 149, 1 }, { 150, 2 }, { 199, 2 }, { 200, 3 }, { 299, 3 }, { 300, 4 }, { 499, 4 },
			{ 500, 5 }, { 699, 5 }, { 700, 6 }, { 999, 6 }, { 1000, 7 }, { 0, 7 } };
		GameObject window = WindowsController.instance.levelUp;
		LevelUpWindow fields = window.GetComponent<LevelUpWindow>();
		int was = 1;
		for (int s = 0; s < steps.GetLength(0); s++) {
			int level = steps[s, 1];
			window.SetActive(false);
			BCS.instance.exp = steps[s, 0];
			Assert.Equal(level, LevelController.instance.level);
			// the window shows only on a change, with that level's cards, a missing one hidden
			Assert.Equal(level != was, window.activeSelf);
			if (level != was) {
				Assert.Equal(level.ToString(), fields.levelLabel.text);
				for (int i = 0; i < 3; i++) {
					bool shown = i < cards[level].Length;
					Assert.Equal(shown, fields.cards[i].gameObject.activeSelf);
					if (shown) Assert.Equal("image/build" + cards[level][i], fields.cards[i].src);
				}
			}
			for (int l = 1; l <= 7; l++)
				foreach (int n in cards[l]) Assert.Equal(l > level, Card(n).blockState);
			was = level;
		}
	}

	// At each step, only the step's card is open.
	[Theory]
	[InlineData(1, 2, 1)]
	[InlineData(4, 5, 11)]
	[InlineData(8, 9, 5)]
	[InlineData(12, 13, 14)]
	[InlineData(16, 17, 8)]
	public void TutorialOpensOnlyTheStepsCard(int taps, int step, int open)
	{
		Play.NewGame();
		Play.Click(Play.tutorial.Take(taps).ToArray());
		Assert.Equal(step, TutorialController.instance.stateTutorial);
		for (int n = 1; n <= 19; n++) Assert.Equal(n != open, Card(n).blockState);
	}

	[Fact]
	public void LoadDropsTheBuildingKeyedZero()
	{
		Play.NewGame();
		MApplication.instance.profile.tutorial = 1;
		MApplication.instance.profile.buildingsJSON = "{\"0\":[0,1.4,0.9,0,10,0,2],\"1\":[1,-3,0.9,0,10,0,3]}";
		Play.Restart();
		Assert.Null(GameObject.Find("Building0"));
		Assert.Single(Object.FindObjectsOfType(typeof(BuildingScript)));
		Assert.Equal(3, Play.Get<BuildingScript>("Building1").type);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SaveKeepsStatsAndBuildingsMidway()
	{
		Play.AfterTutorial();
		Host.Wait(12);	// the house (10 s) is done, the armory (40 s) is not
		BuildingScript armory = Play.Get<BuildingScript>("Building5");
		Assert.True(Play.Get<BuildingScript>("Building1").buildDone);
		Assert.False(armory.buildDone);
		float left = armory.buildingTimer;
		BCS b = BCS.instance;
		b.money = 4321; b.gems = 9; b.energy = 77; b.population = 42; b.happy = 13;
		b.SetExp(160);
		BaseProfile profile = MApplication.instance.profile;
		Assert.Equal(8, Keys(profile.playerJSON));	// one key a field after many saves
		Play.Restart();
		b = BCS.instance;
		Assert.Equal(new[] { 4321, 9, 77, 42, 13, 160 }, new[] { b.money, b.gems, b.energy, b.population, b.happy, b.exp });
		// the level follows the exp, without the window before the game starts
		Assert.Equal(2, LevelController.instance.level);
		Assert.False(WindowsController.instance.levelUp.activeSelf);
		BuildingScript house = Play.Get<BuildingScript>("Building1");
		armory = Play.Get<BuildingScript>("Building5");
		Assert.Equal(1, house.type);
		Assert.Equal(8, armory.type);
		foreach (var (building, tile) in new[] { (house, "tile1"), (armory, "tile5") }) {
			Vector3 at = GameObject.Find(tile).transform.position;
			Near(at.x, building.transform.position.x);
			Near(at.y, building.transform.position.y);
		}
		// the time left as last saved (a multiple of 5); the finished one has none
		Assert.Equal(5 * (float)System.Math.Ceiling(left / 5), armory.startBuildingTime);
		Assert.Equal(0, house.startBuildingTime);
		Host.Wait(1);
		Assert.True(house.buildDone);
		Assert.False(armory.buildDone);
		b.SetGems(3);
		Assert.Equal(8, Keys(profile.playerJSON));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AnimatedSpriteStopsWhereItShould()
	{
		Host.Reset();
		GameObject go = new GameObject("anim");
		SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
		MAnimatedSprite a = go.AddComponent<MAnimatedSprite>();
		a.frames = new Sprite[4];
		for (int i = 0; i < 4; i++) a.frames[i] = Sprite.Create(new Texture2D(10, 10), new Rect(0, 0, 10, 10), new Vector2(0.5f, 0.5f));
		a.framesSequence = new int[0];
		// before Start too
		a.gotoAndStop(2);
		Assert.Same(a.frames[1], sr.sprite);
		Host.Frame();
		// gotoAndStop clamps
		a.gotoAndStop(9);
		Assert.Same(a.frames[3], sr.sprite);
		a.gotoAndStop(0);
		Assert.Same(a.frames[0], sr.sprite);
		// once: stops on the last frame, one complete
		int done = 0;
		a.play(1, -1, true, t => done++);
		Host.Wait(1);
		Assert.Equal((false, 4, 1), (a.playing, a.currentFrame, done));
		Assert.Same(a.frames[3], sr.sprite);
		// a sequence once ends as it moves off its last entry
		a.play(new[] { 2, 3 }, true, t => done++);
		Host.Wait(1);
		Assert.Equal((false, 3, 2), (a.playing, a.currentFrame, done));
		// looping goes on; an entry outside the frames ends it
		a.play(new[] { 2, 3 });
		Host.Wait(1);
		Assert.True(a.playing);
		a.play(new[] { 1, 9 });
		Host.Wait(1);
		Assert.Equal((false, 1), (a.playing, a.currentFrame));
		// a range after a looping sequence plays the range, from its start
		a.play(new[] { 1, 2 });
		Host.Wait(1.2f);
		a.play(3, 4, true);
		Host.Frame();
		Assert.Equal((true, 3), (a.playing, a.currentFrame));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SliderDragIsClampedToTheBar()
	{
		Play.Loading();
		GameObject go = new GameObject("slider");
		go.transform.localScale = new Vector3(2, 2, 1);
		go.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.2f);
		GameObject bar = new GameObject("fill");
		bar.transform.SetParent(go.transform);
		SpriteRenderer fill = bar.AddComponent<SpriteRenderer>();
		fill.sprite = Sprite.Create(new Texture2D(200, 20), new Rect(0, 0, 200, 20), new Vector2(0.5f, 0.5f));
		MSlider slider = go.AddComponent<MSlider>();
		slider.fill = fill;
		int updates = 0;
		slider.onUpdate = t => updates++;
		Host.Frame();
		float left = fill.bounds.min.x;
		float px = 2 * MApplication.instance.scaleFactor;	// screen pixels a sprite pixel
		Assert.True(Host.Mouse(go, "OnMouseDrag", 50 * px, 0));
		Near(0.75f, slider.value);
		Near(150, fill.sprite.rect.width);
		Host.Mouse(go, "OnMouseDrag", 500 * px, 0);
		Near(1, slider.value);
		Near(200, fill.sprite.rect.width);
		Host.Mouse(go, "OnMouseDrag", -500 * px, 0);
		Assert.InRange(slider.value, 0, 1 / 200f);
		Near(1, fill.sprite.rect.width);
		Near(left, fill.bounds.min.x);	// the fill grows from a fixed left edge
		Assert.Equal(3, updates);
	}

	[Fact]
	public void WidgetEdgeGoesOnTheViewEdge()
	{
		Play.NewGame();
		Host.Resize(1920, 1080);	// scale factor 1.5
		GameObject go = new GameObject("widget");
		go.transform.position = new Vector3(0.3f, 0.2f, -2);
		go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(200, 100), new Rect(0, 0, 200, 100), new Vector2(0.5f, 0.5f));
		MUIComponent ui = go.AddComponent<MUIComponent>();
		Rect v = MApplication.instance.viewArea;
		float f = MApplication.instance.scaleFactor;
		Assert.NotEqual(1, f);
		Vector2 pad = new Vector2(10, -20);
		System.Func<float, float, Vector3> world = (x, y) => Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));

		ui.setAligment(MUIComponent.AligmentType.LEFT, pad);
		Near(world(v.x + 10 * f, 0).x, ui.renderer.bounds.min.x);
		Near(0.2f, ui.y);	// y untouched
		ui.setAligment(MUIComponent.AligmentType.TOP_RIGHT, pad);
		Vector3 corner = world(v.xMax + 10 * f, v.yMax - 20 * f);
		Near(corner.x, ui.renderer.bounds.max.x);
		Near(corner.y, ui.renderer.bounds.max.y);
		ui.setAligment(MUIComponent.AligmentType.CENTER, pad);
		Vector3 centre = world(v.x + v.width / 2 + 10 * f, v.y + v.height / 2 - 20 * f);
		Near(centre.x, ui.x);
		Near(centre.y, ui.y);
		ui.setAligment(MUIComponent.AligmentType.BOTTOM);	// above the banner strip
		Near(world(0, v.y).y, ui.renderer.bounds.min.y);
		go.transform.position = new Vector3(1, 1, -2);
		ui.setAligment(MUIComponent.AligmentType.NONE, pad);
		Assert.Equal(new Vector3(1, 1, -2), go.transform.position);
	}

	[Fact]
	public void TutorialKeepsWindowsButLevelUpAndOkHidesInfobox()
	{
		Play.NewGame();
		GameObject info = WindowsController.instance.infobox, ok = GameObject.Find("Ok");
		Play.Click("Ok");
		Assert.False(info.activeSelf);
		Assert.True(ok.activeSelf);
		// during the tutorial a close button keeps its window
		Play.Click("BuildBtn", "ShopClose");
		Assert.True(BCS.instance.selecter.activeSelf);
		// but for the level-up window
		WindowsController.instance.levelUp.SetActive(true);
		Play.Click("Close");
		Assert.False(WindowsController.instance.levelUp.activeSelf);
		Assert.Equal(2, TutorialController.instance.stateTutorial);
		Assert.Empty(Host.errors);
	}
}
