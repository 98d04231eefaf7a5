/*
 * Drives game scenes through the shared Game helpers (Load, Get, Find, Play, Host.Frame) and
 * checks what they visibly do. It covers audio pausing for ads, music objects swapped by messages,
 * share texts and URLs, the single save-data object with its derived counts and power times, and
 * several small components. Tests that need no scene call Host.Reset and build bare GameObjects
 * instead of loading one.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Game;

public class MiscTests
{
	[Fact]
	public void AnInterstitialMutesTheSound()
	{
		Load("Stage_1");
		Get<AdManager>("AdManager").isInterstitialOpen = true;
		// Each flag change gets one frame before the pause state is read.
		Host.Frame(Dt);
		Assert.True(AudioListener.pause);
		Get<AdManager>("AdManager").isInterstitialOpen = false;
		Host.Frame(Dt);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void MusicMessagesSwitchTheMusicObjects()
	{
		Load("Stage_1");
		string[] music = { "musicnormal", "musicstar", "gameover", "fanfare", "magnet" };
		// Sends a message to the camera and returns which music objects exist afterwards, in list
		// order, so each assertion reads as the full set of tracks present.
		Func<string, string> send = message =>
		{
			Find("Main Camera").SendMessage(message);
			return string.Join(" ", music.Where(m => Find(m) != null));
		};
		Assert.Equal("musicnormal magnet", send("Magneton"));
		Assert.Equal("musicstar magnet", send("Staron"));
		Assert.Equal("musicnormal magnet", send("Staroff"));
		// Muon leaves only the magnet track, and after Magnetoff nothing is left. The later Result
		// ends with the fanfare alone even though Magneton ran just before it.
		Assert.Equal("magnet", send("Muon"));
		Assert.Equal("", send("Magnetoff"));
		send("Magneton");
		Assert.Equal("fanfare", send("Result"));
	}

	[Fact]
	public void SharesOpenTheTweetPageAndShareTextsByLanguageWithTheStageNumber()
	{
		Load("Stage_7");
		TwitterButton twitter = new GameObject("share").AddComponent<TwitterButton>();
		twitter.doAction();
		Assert.StartsWith("http://twitter.com/intent/tweet?text=", Application.openedURL);
		// The tweet URL is escaped: two spaces and a hash appear as %20%20%23, and no raw space
		// remains.
		Assert.Contains("%20%20%23", Application.openedURL);
		Assert.DoesNotContain(" ", Application.openedURL);
		// Sets the system language and calls the named public share method by reflection. It
		// returns the text, which is the first field of the last recorded share.
		Func<SystemLanguage, string, string> share = (language, method) =>
		{
			Application.systemLanguage = language;
			typeof(TwitterButton).GetMethod(method).Invoke(twitter, null);
			return SocialConnector.shared.Last()[0];
		};
		Assert.StartsWith("Cleared stage 7 in #", share(SystemLanguage.English, "OnPushShareClear"));
		Assert.Contains("ステージ7を クリア", share(SystemLanguage.Japanese, "OnPushShareClear"));
		Assert.Contains("perfect score in #", share(SystemLanguage.English, "OnPushSharePerfect"));
		Assert.Contains("ステージ7で パーフェクト", share(SystemLanguage.Japanese, "OnPushSharePerfect"));
		string[] deaths = { "Dog", "Poison", "Car", "Plasma", "Explosion", "Timeup" };
		// Six causes times two languages, Japanese first, give 12 texts. All must differ, the even
		// indices end in the Japanese tag and the odd ones in the English tag.
		string[] texts = deaths.SelectMany(d => new[] { share(SystemLanguage.Japanese, "OnPushShareBy" + d), share(SystemLanguage.English, "OnPushShareBy" + d) }).ToArray();
		Assert.Equal(12, texts.Distinct().Count());
		Assert.All(texts.Where((t, i) => i % 2 == 0), t => Assert.EndsWith("android-ja", t));
		Assert.All(texts.Where((t, i) => i % 2 == 1), t => Assert.EndsWith("android-en", t));

		// The screenshot is taken as soon as the coroutine starts. The share with text, link and
		// the file under persistentDataPath is recorded only after the next frame.
		twitter.StartCoroutine("Share");
		Assert.Equal("screenShot.png", Application.capturedScreenshot);
		Host.Frame(Dt);
		Assert.Equal(new[] { "わいにゃ", "http://gree.jp/", Application.persistentDataPath + "/screenShot.png" }, SocialConnector.shared.Last());
	}

	[Fact]
	public void SaveDataIsOneCopyKeptAcrossScenesLoadedSavedAndReset()
	{
		Load("Menu");
		CommonData data = CommonData.Instance;
		data.currency = 120;
		data.saveCurrency();
		data.powerStatus[0] = "3";
		data.savePowerStatus();
		// Saved stage strings read as clear, diamonds, mission; this one is loaded back into index
		// 3 of the three stage arrays.
		PlayerPrefs.SetString("Stage_3", "1,25,1");
		Application.LoadLevel("Growth");
		// Two frames let the Growth scene start before the singleton is checked for duplicates.
		Play(2 * Dt);
		Assert.Same(data, CommonData.Instance);
		Assert.Single(GameObject.FindGameObjectsWithTag("CommonData"));
		data.loadSaveData();
		Assert.Equal(120, data.currency);
		// Only the first power was changed and saved; the other two read back as "1".
		Assert.Equal(new[] { "3", "1", "1" }, data.powerStatus);
		Assert.Equal(new[] { "1", "25", "1" }, new[] { data.stageClear[3], data.stageDiamondGot[3], data.stageMissionClear[3] });
		// After a reset, the reload gives currency 0 and stage 3 as not cleared.
		data.resetSaveData();
		data.loadSaveData();
		Assert.Equal(0, data.currency);
		Assert.Equal("0", data.stageClear[3]);
	}

	[Fact]
	public void CountsComeFromTheSavedStages()
	{
		Load("Menu");
		CommonData data = CommonData.Instance;
		PlayerPrefs.SetString("Stage_1", "1,15,1");
		PlayerPrefs.SetString("Stage_2", "1,30,0");
		PlayerPrefs.SetString("Stage_3", "0,25,1");
		// Stages 1 to 3 give 2 clears (1,1,0), 2 missions (1,0,1) and 15+30+25 = 70 diamonds. The
		// expected star count of 6 equals 2+2+2 of clears, missions and full-diamond stages.
		data.loadSaveData();
		data.countUpDead();
		data.countUpDead();
		Assert.Equal(2, data.getStageClearCount());
		Assert.Equal(2, data.getMissionCount());
		Assert.Equal(70, data.getDiamondGotCount());
		Assert.Equal(2, data.getCompDiamondGotCount());
		Assert.Equal(6, data.getStarCount());
		Assert.Equal(1, data.getCompStageCount());
		Assert.Equal(2, data.getDeadCount());
	}

	[Fact]
	public void PowerTimesGrowWithTheirLevels()
	{
		Load("Menu");
		CommonData data = CommonData.Instance;
		// Each expected time is the level plus two: 3 gives 5, 7 gives 9, 1 gives 3.
		data.powerStatus = new[] { "3", "7", "1" };
		Assert.Equal(5f, data.getMagnetTime());
		Assert.Equal(9f, data.getHatTime());
		Assert.Equal(3f, data.getClockTime());
	}

	[Fact]
	public void SortingLayerGoesToEveryRendererOfTheObject()
	{
		Host.Reset();
		GameObject go = new GameObject("sprite");
		// The object stays inactive while its components and private fields are set. That way the
		// SortingLayer's start-up code runs on activation with "Front" and 5 already in place.
		go.SetActive(false);
		Renderer[] renderers = { go.AddComponent<SpriteRenderer>(), go.AddComponent<TrailRenderer>() };
		SortingLayer layer = go.AddComponent<SortingLayer>();
		typeof(SortingLayer).GetField("layerName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(layer, "Front");
		typeof(SortingLayer).GetField("orderInLayer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(layer, 5);
		go.SetActive(true);
		// Both renderer kinds must get the same layer and order.
		Assert.All(renderers, r => Assert.Equal("Front 5", r.sortingLayerName + " " + r.sortingOrder));
	}

	[Fact]
	public void TheWindowTiltsTowardThePointer()
	{
		Host.Reset();
		TiltWindow tilt = new GameObject("panel").AddComponent<TiltWindow>();
		// The pointer sits far right at mid height, so the tilt is purely about the y axis and x
		// must stay near zero. The checked value is a quaternion component, not an angle in
		// degrees.
		Input.mousePosition = new Vector3(Screen.width * 2, Screen.height / 2, 0);
		Play(1f);
		Assert.InRange(tilt.transform.localRotation.y, 0.042f, 0.0437f);
		Assert.Equal(0f, tilt.transform.localRotation.x, 4);
	}

	[Fact]
	public void ColourControlsSetAChannelOfTheRendererElseTheLight()
	{
		Host.Reset();
		GameObject lamp = new GameObject("lamp");
		Light light = lamp.AddComponent<Light>();
		// With only a Light, the colour goes to the light. Channels not set stay at 1, so a green
		// of 0.25 gives (1, 0.25, 1, 1).
		lamp.AddComponent<ChangeColor>().SetGreen(0.25f);
		Assert.Equal(new Color(1, 0.25f, 1, 1), light.color);

		GameObject both = new GameObject("both");
		both.AddComponent<Light>();
		Renderer renderer = both.AddComponent<SpriteRenderer>();
		ChangeColor control = both.AddComponent<ChangeColor>();
		// With both a renderer and a light, only the renderer's material changes and the light
		// keeps white.
		control.SetRed(0.5f);
		control.SetBlue(0.1f);
		Assert.Equal(new Color(0.5f, 1, 0.1f, 1), renderer.material.color);
		Assert.Equal(Color.white, both.GetComponent<Light>().color);
		Assert.Throws<IndexOutOfRangeException>(() => control.OnValueChanged(1, 4));
		// A fixed seed makes the click's random colour repeatable. It must differ from the colour
		// set above and keep alpha at 1.
		UnityEngine.Random.seed = 1;
		control.OnPointerClick(new PointerEventData());
		Assert.NotEqual(new Color(0.5f, 1, 0.1f, 1), renderer.material.color);
		Assert.Equal(1f, renderer.material.color.a);
	}

	[Fact]
	public void TheBackgroundMovesLeftAndJumpsAheadWhenUnseen()
	{
		Host.Reset();
		GameObject background = new GameObject("background");
		// The sprite bounds are 20 wide. After half a second the background sits at -5, and when
		// it turns invisible it jumps 60 ahead to 55, which is three bound widths.
		background.AddComponent<SpriteRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(20, 10, 0));
		background.AddComponent<DontShowScreenReset>();
		Host.Frame(0.5f);
		Assert.Equal(-5f, background.transform.position.x, 3);
		background.SendMessage("OnBecameInvisible");
		Assert.Equal(55f, background.transform.position.x, 3);
	}

	[Fact]
	public void AnimationFollowsRealTimeWhileTimeIsStopped()
	{
		Host.Reset();
		GameObject go = new GameObject("cat");
		Animation animation = go.AddComponent<Animation>();
		animation.clip = new AnimationClip { name = "idle" };
		go.AddComponent<AlwaysAnimation>();
		// One normal frame runs before the stop. With time stopped, the clip time is expected to
		// equal only the last frame's real length: 1, not 0.5+1, and later 0.25.
		Host.Frame(Dt);
		Time.timeScale = 0;
		Host.Frame(0.5f);
		Host.Frame(1f);
		Assert.Equal(1f, animation["idle"].time, 3);
		Time.timeScale = 1;
		Host.Frame(Dt);
		Time.timeScale = 0;
		Host.Frame(0.5f);
		Host.Frame(0.25f);
		Assert.Equal(0.25f, animation["idle"].time, 3);
	}

	[Fact]
	public void DiamondTallySumsThePointsSent()
	{
		Host.Reset();
		GameObject counter = new GameObject("counter");
		counter.AddComponent<DiamondCount>();
		// DiaCount messages are summed: 3 + 4 = 7.
		counter.SendMessage("DiaCount", 3);
		counter.SendMessage("DiaCount", 4);
		Assert.Equal(7, counter.GetComponent<DiamondCount>().DiamondTotal);
	}
}
