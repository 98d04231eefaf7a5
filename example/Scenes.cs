// The host's part of the scenes: Unity scenes are not written, so these builders make the objects that the
// scenes "Menu", "Growth" and "Stage_N" hold, with the game's own components and the values and links a
// scene would give them. The engine stand-in wakes them once a builder is done, as Unity does on a load.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Every stage number from 1 to CommonData.stageCount gets the same builder, so all stage
	/// scenes hold the same objects and differ only by the loaded level name.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Menu", Menu);
		Host.RegisterScene("Growth", Growth);
		for (int i = 1; i <= CommonData.stageCount; i++)
		{
			Host.RegisterScene("Stage_" + i, Stage);
		}
	}

	/// <summary>
	/// The parent is set before SetActive, so a child of a hidden object is inactive in the
	/// hierarchy too.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// A hidden object is not found by GameObject.Find and gets no Awake while it stays hidden.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null) { return Make(name, parent, false); }

	/// <summary>
	/// Returns the label's object rather than its Text, so a caller can add more components, as the
	/// stage buttons add an Outline.
	/// </summary>
	static GameObject Label(string name, GameObject parent) { return Make(name, parent).AddComponent<Text>().gameObject; }

	/// <summary>
	/// Returns the Button so a caller can turn it off, as is done with the Google buttons.
	/// </summary>
	static Button Clickable(GameObject go, UnityAction onClick)
	{
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	static void Common()
	{
		// Every scene builder calls this first, so each scene has its own CommonData object with
		// the tag a scene would give it.
		GameObject data = Make("CommonData");
		data.tag = "CommonData";
		data.AddComponent<CommonData>();
	}

	static GameObject MainCamera()
	{
		// Camera.main looks for this tag, together with an enabled Camera on an active object.
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Menu()
	{
		Common();
		GameObject camera = MainCamera();
		GameObject matome = Make("matome");
		GameObject fade = Make("fadepanel");
		// The fade panel starts fully transparent.
		fade.AddComponent<CanvasGroup>().alpha = 0;
		GameObject start = Make("StartTouch");
		start.AddComponent<Animation>().clip = new AnimationClip { name = "fadepanel" };
		start.AddComponent<AudioSource>();
		start.AddComponent<StartTouch>().matome = matome;
		BackButtonTop back = camera.AddComponent<BackButtonTop>();
		back.startObj = start;
		back.matome = matome;
		back.fadepanelObj = fade;

		GameObject stages = Make("StageSelect");
		for (int i = 1; i <= CommonData.stageCount; i++)
		{
			// Each button is named after its stage scene, Stage_1 to Stage_N, and
			// Stageselect.stage holds the same name; Program finds the buttons by these names.
			GameObject button = Make("Stage_" + i, stages);
			button.AddComponent<Image>();
			button.AddComponent<CanvasGroup>();
			Stageselect select = button.AddComponent<Stageselect>();
			select.stage = button.name;
			Clickable(button, select.Stagestart);
			Label("Text", button).AddComponent<Outline>();
		}

		GameObject panel = Make("GooglePlayServicePanel");
		GoogleServiceManagerScript google = panel.AddComponent<GoogleServiceManagerScript>();
		google.achiveButtonObj = Make("AchievementsButton", panel);
		// Achievements and leaderboard start with their buttons off; the login button is clickable
		// from the start.
		Clickable(google.achiveButtonObj, google.showAchievements).interactable = false;
		google.leaderButtonObj = Make("LeaderboardButton", panel);
		Clickable(google.leaderButtonObj, google.showLeaderBord).interactable = false;
		Clickable(Make("LoginButton", panel), google.loginGoogle);

		GameObject shop = Make("GrowthButton");
		Clickable(shop, shop.AddComponent<GrowthPage>().showGrowthPage);
		GameObject quit = Make("QuitButton");
		Clickable(quit, quit.AddComponent<ApplicationManager>().Quit);
	}

	static void Growth()
	{
		Common();
		MainCamera().AddComponent<BackButtonGrouth>();
		// One Amount label and one pop-up are made here and passed to all three shop items.
		GameObject amount = Label("Amount", null);
		GameObject pop = Make("GrowthPop");
		pop.AddComponent<CanvasGroup>().alpha = 0;
		pop.AddComponent<AudioSource>();
		// The touch block starts hidden.
		pop.AddComponent<GrowthPop>().unTcouchPanel = Hidden("UnTouchPanel");
		ShopItem<GrowthMagnet>("Magnet", amount, pop);
		ShopItem<GrowthHat>("Hat", amount, pop);
		ShopItem<GrowthClock>("Clock", amount, pop);
	}

	// The three shop buttons have the same fields; the scene links them by name, as Unity's inspector does.
	static void ShopItem<T>(string name, GameObject amount, GameObject pop) where T : MonoBehaviour, new()
	{
		GameObject item = Make(name);
		item.AddComponent<CanvasGroup>();
		T shop = item.AddComponent<T>();
		// T varies, so doLevelUp is called by name; it must be a public instance method of T, or
		// GetMethod gives null and the click throws.
		Clickable(item, () => typeof(T).GetMethod("doLevelUp").Invoke(shop, null));
		// Index 0 stays null; entries 1 to 7 are hidden markers, named "Magnet level 1" to "Magnet
		// level 7" for the magnet.
		GameObject[] levels = new GameObject[8];
		for (int i = 1; i < levels.Length; i++)
		{
			levels[i] = Hidden(name + " level " + i, item);
		}
		// Every T must declare each key as a public field; GetField gives null for a missing one
		// and the loop throws. The labels made here are named after the item, as "Magnet level"
		// and "Magnet price".
		Dictionary<string, object> links = new Dictionary<string, object> {
			{ "amountTextObj", amount }, { "levelTextObj", Label(name + " level", item) },
			{ "decreaseTextObj", Label(name + " price", item) }, { "popObj", pop }, { "levelObj", levels } };
		foreach (KeyValuePair<string, object> link in links)
		{
			typeof(T).GetField(link.Key).SetValue(shop, link.Value);
		}
	}

	static void Stage()
	{
		Common();
		GameObject camera = MainCamera();
		bgmmanager bgm = camera.AddComponent<bgmmanager>();
		// The music objects and, below, CameraScroll are children of the camera.
		bgm.musicnormal = Make("musicnormal", camera);
		bgm.musicstar = Make("musicstar", camera);
		bgm.gameover = Make("gameover", camera);
		bgm.fanfare = Make("fanfare", camera);
		bgm.magnet = Make("magnet", camera);
		Make("CameraScroll", camera).AddComponent<CameraScroll>();

		GameObject player = Make("Player");
		// The Player tag lets pickups and the goal tell the player's touch from others; the
		// Rigidbody2D lets the engine move it by its velocity.
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		Make("Score").AddComponent<Score>();
		// The stage gives 60 s of time.
		Make("Limit").AddComponent<Limit>().limitTime = 60;

		GameObject tutorial = Make("Tutorial");
		tutorial.AddComponent<tutorialstart>().tutorial = Hidden("TutorialPanel", tutorial);
		GameObject background = Make("Background");
		// The background spans 20 by 10 units around the origin.
		background.AddComponent<SpriteRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(20, 10, 0));
		background.AddComponent<DontShowScreenReset>().speed = 1;

		// ClearUI starts hidden; resultsoundOn plays its sound through OnEnable once it is shown.
		GameObject clearUI = Hidden("ClearUI");
		clearUI.AddComponent<AudioSource>();
		clearUI.AddComponent<resultsoundOn>();
		clearjudge judge = Make("clearjudge").AddComponent<clearjudge>();
		judge.clearUI = clearUI;
		judge.newrecord = Hidden("newrecord", clearUI);
		judge.completed = Hidden("completed", clearUI);
		judge.clearshare = Share("clearshare", clearUI, "OnPushShareClear");
		judge.perfectshare = Share("perfectshare", clearUI, "OnPushSharePerfect");
		// Only Star1 starts active; all three start with their image off and alpha 0.
		judge.star1 = Star<Star1>("Star1", clearUI, true);
		judge.star2 = Star<Star2>("Star2", clearUI, false);
		judge.star3 = Star<Star3>("Star3", clearUI, false);
		judge.result5 = Label("result5", clearUI);
		judge.tutorialObj = Make("Stage1Tutorial");
		judge.tutorialObj.AddComponent<Stage1Tutorial>().tutorial = Hidden("AfterClearTutorial");
		GameObject goal = Make("goaldiamond 1");
		// The goal stands at x = 40, beyond every diamond and pickup except the fireball.
		goal.transform.position = new Vector3(40, 3, 0);
		goal.AddComponent<Collider2D>();
		goal.AddComponent<goaldiamond>().clearjudgeObj = judge.gameObject;

		GameObject gameOver = Hidden("GameOverUI");
		Life life = Make("Life").AddComponent<Life>();
		life.gameOverUI = gameOver;
		life.carshare = Share("carshare", gameOver, "OnPushShareByCar");
		life.explosionshare = Share("explosionshare", gameOver, "OnPushShareByExplosion");
		GameObject boost = Make("BoostRetryButton", gameOver);
		Clickable(boost, boost.AddComponent<BoostRetryButton>().showAd);
		BoostRetryTips tips = Make("BoostRetryTips", gameOver).AddComponent<BoostRetryTips>();
		tips.tips1 = Make("tips1", tips.gameObject);
		// tips1 starts shown, tips2 hidden.
		tips.tips2 = Hidden("tips2", tips.gameObject);
		Make("Pause").AddComponent<Pause>();
		BackButtonStage back = camera.AddComponent<BackButtonStage>();
		back.clearObj = clearUI;
		back.gameOverObj = gameOver;
		back.pauseButtonObj = Make("PauseButton");
		back.pauseButtonObj.AddComponent<Button>();
		GameObject ads = Make("AdManager");
		ads.AddComponent<AdManager>();
		ads.AddComponent<adpause>();

		for (int i = 0; i < 15; i++)
		{
			// Fifteen slots on y = 1 at x = 4, 6, ... 32; for i = 14, x = 4 + 2 * 14 = 32.
			Diamonds("diamondparent " + i, new Vector3(4 + 2 * i, 1, 0));
		}
		// Pickups and hazards lie along the course: clock at x = 10, magnet at 14, star at 20,
		// blast at 26, fireball at 50.
		GameObject clock = Pickup("Clock", new Vector3(10, 3, 0));
		clock.AddComponent<Clock>().particle = Hidden("particle", clock);
		Pickup("Magnet", new Vector3(14, 3, 0)).AddComponent<magnetswitch>();
		Pickup("Star", new Vector3(20, 3, 0)).AddComponent<starswitch>();
		blast hazard = Pickup("Blast", new Vector3(26, 0, 0)).AddComponent<blast>();
		hazard.coefficient = 50;
		hazard.speed = 10;
		Fireball fireball = Pickup("Fireball", new Vector3(50, 1, 0)).AddComponent<Fireball>();
		fireball.x = -1;
		fireball.speed = 2;

		// The car prefab is built again on each stage load; Carmaker makes its cars from it.
		GameObject carPrefab = Host.Prefab("car");
		carPrefab.AddComponent<Rigidbody2D>();
		carPrefab.AddComponent<Collider2D>();
		car drive = carPrefab.AddComponent<car>();
		drive.speed = 5;
		drive.killtime = 2;
		drive.killsound = Host.Prefab("killsound");
		// The kill sound is a child of the prefab, so each copy made by Host.Clone gets its own,
		// its killsound field is pointed at that copy, and it starts hidden there too.
		drive.killsound.transform.parent = carPrefab.transform;
		drive.killsound.SetActive(false);
		GameObject maker = Make("Carmaker");
		maker.transform.position = new Vector3(30, -2, 0);
		Carmaker carmaker = maker.AddComponent<Carmaker>();
		carmaker.CarPrefab = carPrefab;
		carmaker.cycle = 4;
		carmaker.cyclebuffer = 2;
	}

	static GameObject Share(string name, GameObject parent, string method)
	{
		GameObject share = Hidden(name, parent);
		TwitterButton twitter = share.AddComponent<TwitterButton>();
		// The share method is called by name on TwitterButton; it must be public, or the click
		// throws.
		Clickable(share, () => typeof(TwitterButton).GetMethod(method).Invoke(twitter, null));
		return share;
	}

	static GameObject Star<T>(string name, GameObject parent, bool active) where T : MonoBehaviour, new()
	{
		// active decides whether the star starts shown.
		GameObject star = Make(name, parent, active);
		star.AddComponent<Image>().enabled = false;
		star.AddComponent<CanvasGroup>().alpha = 0;
		star.AddComponent<AudioSource>();
		star.AddComponent<ClearStar>();
		star.AddComponent<T>();
		return star;
	}

	static GameObject Pickup(string name, Vector3 position)
	{
		GameObject pickup = Make(name);
		pickup.transform.position = position;
		pickup.AddComponent<Collider2D>();
		return pickup;
	}

	// A diamond slot: one of three kinds (1, 3 or 5 points) shows, by diamondparent's rates.
	static void Diamonds(string name, Vector3 position)
	{
		GameObject slot = Make(name);
		diamondparent kinds = slot.AddComponent<diamondparent>();
		kinds.highrate = 0.2f;
		kinds.rainbowrate = 0.05f;
		kinds.diamond1 = Diamond("diamond1", slot, position, 1, true);
		kinds.diamond2 = Diamond("diamond2", slot, position, 3, false);
		kinds.diamond3 = Diamond("diamond3", slot, position, 5, false);
	}

	static GameObject Diamond(string name, GameObject parent, Vector3 position, int points, bool active)
	{
		GameObject gem = Make(name, parent, active);
		// All three kinds of a slot sit at the same position; only the 1-point kind starts shown.
		gem.transform.position = position;
		gem.AddComponent<SpriteRenderer>();
		gem.AddComponent<TrailRenderer>();
		gem.AddComponent<Collider2D>();
		diamond d = gem.AddComponent<diamond>();
		d.pluspoint = points;
		d.trailLayerName = "Default";
		d.particle = Hidden("particle", gem);
		return gem;
	}
}
