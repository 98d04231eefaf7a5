/*
 * Tests of the Menu scene. Each test loads the scene afresh, then drives it with a mouse press,
 * the back key or button clicks. It checks what that leaves behind: objects found by name,
 * CommonData's fields, the last analytics event, the loaded level and what the Google Play
 * platform recorded. Save writes a progress state into PlayerPrefs and has CommonData reload it,
 * so the stage buttons and achievements can be checked against known saves.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void TappingTheTitleStartsTheGame()
	{
		Load("Menu");
		Input.SetMouseButtonDown(0);
		Host.Frame(Dt);
		// A single frame after the tap is enough to start the fade animation and the sound, but
		// the game is not yet marked started.
		Assert.True(Get<Animation>("StartTouch").IsPlaying("fadepanel"));
		Assert.True(Get<AudioSource>("StartTouch").isPlaying);
		Assert.False(CommonData.Instance.startedflag);
		// Around 21 frames later the start has gone through: the flag is set, both title objects
		// are gone and "Start" is the last event logged.
		Play(0.35f);
		Assert.True(CommonData.Instance.startedflag);
		Assert.Null(Find("matome"));
		Assert.Equal("Start", FlurryManager.loggedEvents.Last());
		Assert.Null(Find("StartTouch"));
	}

	[Fact]
	public void BackKeyQuitsAtTheStartViewAndReturnsToItElsewhere()
	{
		Load("Menu");
		// Taken before the back key hides it, because GameObject.Find returns only objects active
		// in the hierarchy and could not find it later.
		GameObject start = Find("StartTouch");
		Key();
		Assert.True(Application.quitRequested);

		Application.quitRequested = false;
		CommonData.Instance.startedflag = true;
		Host.Frame(Dt);
		// The panel's alpha is forced to 1 so the check below proves the back key reset it to 0.
		Get<CanvasGroup>("fadepanel").alpha = 1;
		Key();
		Assert.False(Application.quitRequested);
		Assert.Null(Find("GooglePlayServicePanel"));
		Assert.False(CommonData.Instance.startedflag);
		Assert.True(start.activeSelf);
		Assert.Equal(0, Get<CanvasGroup>("fadepanel").alpha);
	}

	[Fact]
	public void BackKeyDoesNothingOffAndroidOrWithAnotherKey()
	{
		Load("Menu");
		// Escape on iPhone and then a different key on Android must both leave the quit flag
		// unset.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Key();
		Application.platform = RuntimePlatform.Android;
		Input.SetKeyUp(KeyCode.None);
		Host.Frame(Dt);
		Assert.False(Application.quitRequested);
	}

	[Fact]
	public void QuitButtonAsksTheAppToQuit()
	{
		Load("Menu");
		Get<Button>("QuitButton").onClick.Invoke();
		Assert.True(Application.quitRequested);
	}

	/// <summary>
	/// Checks a stage button's sprite name, whether its Button is enabled, and whether the Outline
	/// under its Stageselect is enabled.
	/// </summary>
	static void AssertButton(string stage, string sprite, bool clickable, bool outline)
	{
		GameObject button = Find(stage);
		Assert.Equal(sprite, button.GetComponent<Image>().sprite.name);
		Assert.Equal(clickable, button.GetComponent<Button>().enabled);
		Assert.Equal(outline, button.GetComponent<Stageselect>().GetComponentInChildren<Outline>().enabled);
	}

	[Fact]
	public void StageSelectOpensClearedStagesAndTheNextAndStartsTheSelectedOne()
	{
		Load("Menu");
		// Only stage 1 is cleared, so stage 2 is the next one open and stage 3 stays locked, grey
		// and half transparent.
		CommonData.Instance.stageClear[1] = "1";
		Find("Stage_2").GetComponent<Stageselect>().isSelect = true;
		Host.Frame(Dt);
		AssertButton("Stage_1", "red_diamond01", false, true);
		AssertButton("Stage_2", "red_diamond02", true, true);
		AssertButton("Stage_3", "gray_diamond", false, false);
		Assert.Equal(1.2f, Find("Stage_2").transform.localScale.x);
		Assert.Equal(0.5f, Get<CanvasGroup>("Stage_3").alpha);

		Get<Button>("Stage_2").onClick.Invoke();
		// The frame is needed because LoadLevel takes effect only at the end of a frame.
		Host.Frame(Dt);
		Assert.Equal("Stage_2", CommonData.Instance.selectStage);
		Assert.Equal("2", CommonData.Instance.selectStageNumber);
		Assert.Equal("Stage_2", FlurryManager.loggedEvents.Last());
		Assert.Equal("Stage_2", Application.loadedLevelName);
	}

	[Fact]
	public void AStageClearedItselfIsOpenThoughTheOneBeforeIsNot()
	{
		Load("Menu");
		// Stage 5 is cleared while stages 1 to 4 are not, so 5 and the one after it open and 4
		// stays grey.
		CommonData.Instance.stageClear[5] = "1";
		Host.Frame(Dt);
		AssertButton("Stage_5", "red_diamond01", false, true);
		AssertButton("Stage_6", "red_diamond01", false, true);
		AssertButton("Stage_4", "gray_diamond", false, false);
	}

	[Fact]
	public void ShopButtonOpensTheShop()
	{
		Load("Menu");
		Get<Button>("GrowthButton").onClick.Invoke();
		// The event is logged as soon as the click happens, while the level name changes only
		// after a frame.
		Assert.Equal("Growth", FlurryManager.loggedEvents.Last());
		Host.Frame(Dt);
		Assert.Equal("Growth", Application.loadedLevelName);
	}

	static void Save(int stages, string line, string powers, int deaths)
	{
		for (int i = 1; i <= stages; i++)
		{
			// T in the line stands for the stage's diamond total: with a total of "3", "1,T,1"
			// would be saved as "1,3,1".
			PlayerPrefs.SetString("Stage_" + i, line.Replace("T", CommonData.Instance.stageDiamondTotal[i]));
		}
		PlayerPrefs.SetString("powerStatus", powers);
		PlayerPrefs.SetString("deadCount", "" + deaths);
		// CommonData reads the prefs again, so the state it holds matches what was just written.
		CommonData.Instance.loadSaveData();
	}

	[Fact]
	public void GooglePlaySignInPostsTheScoreAndUnlocksAchievementsThenShowsTheScreens()
	{
		Load("Menu");
		Save(20, "1,T,1", "1,1,1", 0);
		// Progress is cleared first so only unlocks made by the sign-in are counted.
		PlayGamesPlatform.Instance.progress.Clear();
		Get<Button>("LoginButton").onClick.Invoke();
		Assert.Equal(CommonData.Instance.getDiamondGotCount(), PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(100.0, PlayGamesPlatform.Instance.progress["YOUR_ACHIEVEMENT_ID_0"]);
		Assert.True(Get<Button>("AchievementsButton").interactable);
		Assert.True(Get<Button>("LeaderboardButton").interactable);

		PlayGamesPlatform.Instance.shownScreens.Clear();
		Get<Button>("LeaderboardButton").onClick.Invoke();
		Get<Button>("AchievementsButton").onClick.Invoke();
		Assert.Equal(new[] { "leaderboard", "achievements" }, PlayGamesPlatform.Instance.shownScreens);
	}

	[Theory]
	[InlineData(20, "1,T,1", "2,2,1", 99, "0 2 7 8")]
	[InlineData(40, "1,T,1", "2,2,2", 100, "0 1 2 3 4 5 6 7 8 9 10")]
	[InlineData(40, "1,0,0", "1,1,1", 0, "0 1")]
	public void AchievementsUnlockByTheirRules(int stages, string line, string powers, int deaths, string unlocked)
	{
		Load("Menu");
		Save(stages, line, powers, deaths);
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.progress.Clear();
		Find("GooglePlayServicePanel").GetComponent<GoogleServiceManagerScript>().CheckAchievements();
		// Both sides are sorted, so the order of unlocks is free, but any unlock beyond the listed
		// indices fails the test; the third row, with no diamonds and base powers, unlocks only 0
		// and 1.
		Assert.Equal(unlocked.Split(' ').Select(i => "YOUR_ACHIEVEMENT_ID_" + i).OrderBy(i => i), PlayGamesPlatform.Instance.progress.Keys.OrderBy(i => i));
	}
}
