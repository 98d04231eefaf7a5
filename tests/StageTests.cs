/*
 * Plays Stage_1, and one bare diamond slot, through the shared Game helpers. It checks the opening
 * pan, the diamond, clock, magnet and star pickups, the car, fireball and blast hazards, the
 * countdown, the goal's bonus and save, the back key and the video-backed retry. Static state such
 * as Life.Lifepoint, Score.Scorepoint, clearjudge.Clearflag and the switch flags is set directly
 * to build each case.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class StageTests
{
	/// <summary>
	/// Returns the diamond object under a numbered slot. Once no diamond child is left there is
	/// nothing to return, so the clear case checks the slot itself.
	/// </summary>
	static GameObject Gem(int slot) { return Get<diamondparent>("diamondparent " + slot).GetComponentInChildren<diamond>().gameObject; }

	/// <summary>
	/// Fakes the player colliding with the given car.
	/// </summary>
	static void Hit(GameObject car) { car.SendMessage("OnCollisionEnter2D", new Collision2D(Find("Player"))); }

	/// <summary>
	/// Counts live car clones by their clone name among untagged objects.
	/// </summary>
	static int Cars() { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "car(Clone)"); }

	[Fact]
	public void TheOpeningPanGoesFromTheGoalToThePlayerThenShowsTheTutorial()
	{
		Load("Stage_1");
		// The camera starts over the goal at x 40 and, after 4.5 s of pan, rests at the player at
		// (0, 2.5). The tutorial appears only at the end.
		Assert.Equal(new Vector3(40, 3, -10), Camera.main.transform.position);
		Get<CameraScroll>("CameraScroll").doShowGoal();
		Play(2.5f);
		Assert.InRange(Camera.main.transform.position.x, 1f, 39f);
		Assert.Null(Find("TutorialPanel"));
		Play(2f);
		Assert.Equal(new Vector3(0, 2.5f, -10), Camera.main.transform.position);
		Assert.NotNull(Find("TutorialPanel"));
		Assert.True(Get<CameraScroll>("CameraScroll").scrollDoneFlag);
	}

	[Fact]
	public void ARetrySkipsThePan()
	{
		Load("Stage_1");
		// With the retry flag set before reloading, the camera starts at the origin and doShowGoal
		// shows the tutorial at once. The flag is also consumed.
		CommonData.Instance.pushedRetryButton = true;
		Application.LoadLevel("Stage_1");
		Play(2 * Dt);
		Assert.Equal(Vector3.zero, Camera.main.transform.position);
		Get<CameraScroll>("CameraScroll").doShowGoal();
		Assert.NotNull(Find("TutorialPanel"));
		Assert.False(CommonData.Instance.pushedRetryButton);
	}

	/// <summary>
	/// Rainbow and high rates of 1 show diamond3, and rainbow -1 with high 1 shows diamond2. Both
	/// at -1 leave diamond1. A rainbow rate of only 0.01 still shows diamond3 when the growth value
	/// is 99.
	/// </summary>
	[Theory]
	[InlineData(1f, 1f, 0f, "diamond3")]
	[InlineData(-1f, 1f, 0f, "diamond2")]
	[InlineData(-1f, -1f, 0f, "diamond1")]
	[InlineData(0.01f, -1f, 99f, "diamond3")]
	public void ADiamondSlotShowsTheKindItsRatesPick(float rainbow, float high, float growth, string shown)
	{
		Host.Reset();
		diamondparent slot = new GameObject("slot").AddComponent<diamondparent>();
		slot.rarerategrowth = growth;
		slot.rainbowrate = rainbow;
		slot.highrate = high;
		// diamond1 starts active and the others inactive; after one frame exactly one kind must be
		// active.
		GameObject[] kinds = { slot.diamond1 = new GameObject("diamond1"), slot.diamond2 = new GameObject("diamond2"), slot.diamond3 = new GameObject("diamond3") };
		slot.diamond2.SetActive(false);
		slot.diamond3.SetActive(false);
		Host.Frame(Dt);
		Assert.Equal(new[] { shown }, kinds.Where(k => k.activeSelf).Select(k => k.name));
	}

	[Fact]
	public void ANearDiamondDriftsToThePlayerAndATouchAddsItsPoints()
	{
		Load("Stage_1");
		GameObject gem = Gem(0);
		// Gem 0 at x 1 drifts toward the player within a frame, while gem 1 at x 6 stays put. The
		// touch pays the gem's pluspoint, hides it and shows its particle.
		gem.transform.position = new Vector3(1, 0, 0);
		Host.Frame(Dt);
		Assert.True(gem.transform.position.x < 1);
		Assert.Equal(6f, Gem(1).transform.position.x);
		Touch(gem);
		Assert.Equal(gem.GetComponent<diamond>().pluspoint, Score.Scorepoint);
		Assert.False(gem.activeSelf);
		Assert.True(gem.GetComponent<diamond>().particle.activeInHierarchy);
	}

	[Fact]
	public void DiamondsGiveNothingToOthersAfterAClearOrWithNoLife()
	{
		Load("Stage_1");
		// A touch by something other than the player leaves the gem. After a clear, the touch
		// removes the diamond from its slot, and with no life the gem stays. None of these pay
		// points.
		Touch(Gem(0), "Blast");
		Assert.True(Gem(0).activeSelf);
		clearjudge.Clearflag = 1;
		Touch(Gem(0));
		Assert.Null(Find("diamondparent 0").GetComponent<diamondparent>().GetComponentInChildren<diamond>());
		clearjudge.Clearflag = 0;
		Life.Lifepoint = 0;
		Touch(Gem(1));
		Assert.True(Gem(1).activeSelf);
		Assert.Equal(0, Score.Scorepoint);
	}

	[Fact]
	public void ANearClockDriftsAndATouchAddsTheClockLevelsTime()
	{
		Load("Stage_1");
		// Clock level 3 adds 5 seconds, the level plus two as in the power times. A Blast touch
		// adds nothing.
		CommonData.Instance.powerStatus = new[] { "1", "1", "3" };
		GameObject clock = Find("Clock");
		clock.transform.position = new Vector3(1, 0, 0);
		Host.Frame(Dt);
		Assert.True(clock.transform.position.x < 1);
		float before = Get<Limit>("Limit").limitTime;
		Touch(clock, "Blast");
		Touch(clock);
		Assert.Equal(before + 5f, Get<Limit>("Limit").limitTime, 3);
		Assert.False(clock.activeSelf);
		Assert.True(clock.GetComponent<Clock>().particle.activeInHierarchy);
	}

	[Fact]
	public void TheMagnetPullsFromFartherForItsLevelsTimeWithItsMusic()
	{
		Load("Stage_1");
		// At magnet level 2, gem 0 at x 4 stays put until the magnet is on. The pull lasts about 4
		// s (still on at 3.9, off by 4.1), and the magnet track exists only meanwhile.
		CommonData.Instance.powerStatus = new[] { "2", "1", "1" };
		Host.Frame(Dt);
		Assert.Equal(4f, Gem(0).transform.position.x);
		Touch(Find("Magnet"));
		Assert.True(magnetswitch.magnetflag);
		Assert.NotNull(Find("magnet"));
		Host.Frame(Dt);
		Assert.True(Gem(0).transform.position.x < 4f);
		Play(3.9f);
		Assert.True(magnetswitch.magnetflag);
		Play(0.2f);
		Assert.False(magnetswitch.magnetflag);
		Assert.Null(Find("magnet"));
	}

	[Fact]
	public void TheStarMakesHazardsHarmlessForItsLevelsTimeWithItsMusic()
	{
		Load("Stage_1");
		// Star level 3 lasts about 5 s. The fireball, blast and car leave the one life intact, yet
		// the blast stays and still pushes the player left.
		CommonData.Instance.powerStatus = new[] { "1", "3", "1" };
		Touch(Find("Star"));
		Assert.True(starswitch.starflag);
		Assert.NotNull(Find("musicstar"));
		Assert.Null(Find("musicnormal"));
		Touch(Find("Fireball"));
		Touch(Find("Blast"));
		Hit(Find("car(Clone)"));
		Assert.Equal(1, Life.Lifepoint);
		Assert.NotNull(Find("Blast"));
		Assert.True(Get<Rigidbody2D>("Player").velocity.x < 0);
		Play(5.1f);
		Assert.False(starswitch.starflag);
		Assert.NotNull(Find("musicnormal"));
	}

	[Fact]
	public void CarsComeEachCycleHoldStillUntilThePanThenDriveLeftAndGo()
	{
		Load("Stage_1");
		GameObject first = Find("car(Clone)");
		// The first car spawns at (30, -2) and holds still until scrollDoneFlag is set, then
		// drives at -5. A second car exists 6.1 s in, and the first is gone by 9.1 s.
		Assert.Equal(new Vector3(30, -2, 0), first.transform.position);
		Play(1f);
		Assert.Equal(30f, first.transform.position.x);
		Get<CameraScroll>("CameraScroll").scrollDoneFlag = true;
		Play(2.9f);
		Assert.Equal(-5f, first.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(1, Cars());
		Play(2.2f);
		Assert.Equal(2, Cars());
		Play(3f);
		Assert.True(first == null);
		GameObject second = Find("car(Clone)");
		// A car that turns invisible is gone about 2 s later.
		second.SendMessage("OnBecameInvisible");
		Play(2.1f);
		Assert.True(second == null);
	}

	[Fact]
	public void ACarHitCostsTheOneLifeWithItsSoundAndCauseAndCountsTheDeathOnce()
	{
		Load("Stage_1");
		GameObject car = Find("car(Clone)");
		// A hit takes the only life and turns on the kill sound. The next frame shows the
		// game-over panel with the car share button, not the explosion one, and counts one death.
		Hit(car);
		Assert.Equal(0, Life.Lifepoint);
		Assert.True(car.GetComponent<car>().killsound.activeSelf);
		Host.Frame(Dt);
		Assert.NotNull(Find("GameOverUI"));
		Assert.NotNull(Find("carshare"));
		Assert.Null(Find("explosionshare"));
		Assert.Equal(1, CommonData.Instance.getDeadCount());
		// A second hit after the death does not count again.
		Hit(car);
		Play(3 * Dt);
		Assert.Equal(1, CommonData.Instance.getDeadCount());
	}

	[Fact]
	public void AFireballMovesAlongXAndAHitCostsTheLife()
	{
		Load("Stage_1");
		Play(1f);
		// After 1 s the fireball is between x 47.8 and 48; only the player's touch costs the life.
		Assert.InRange(Find("Fireball").transform.position.x, 47.8f, 48f);
		Touch(Find("Fireball"), "Blast");
		Assert.Equal(1, Life.Lifepoint);
		Touch(Find("Fireball"));
		Assert.Equal(0, Life.Lifepoint);
	}

	[Fact]
	public void ABlastPushesThePlayerAwayCostsTheLifeAndDisappears()
	{
		Load("Stage_1");
		Touch(Find("Blast"));
		// The blast pushes the player at -10 on x, takes the life and removes itself; its share
		// button shows a frame later.
		Assert.Equal(-10f, Get<Rigidbody2D>("Player").velocity.x, 3);
		Assert.Equal(0, Life.Lifepoint);
		Assert.Null(Find("Blast"));
		Host.Frame(Dt);
		Assert.NotNull(Find("explosionshare"));
	}

	[Fact]
	public void TheTimeCountsDownInPlayAndAtZeroTheRunEnds()
	{
		Load("Stage_1");
		// With 1 s left, the time runs down during play and stops at 0. Reaching zero ends the run
		// without the car share button.
		Get<Limit>("Limit").limitTime = 1f;
		Play(0.5f);
		Assert.InRange(Get<Limit>("Limit").limitTime, 0.4f, 0.6f);
		Play(1f);
		Assert.Equal(0f, Get<Limit>("Limit").limitTime);
		Assert.Equal(0, Life.Lifepoint);
		Assert.NotNull(Find("GameOverUI"));
		Assert.Null(Find("carshare"));
	}

	[Fact]
	public void TheTimeStopsAfterAClearOrADeath()
	{
		Load("Stage_1");
		// With the clear flag set or no life left, a second of play leaves the time unchanged.
		float left = Get<Limit>("Limit").limitTime;
		clearjudge.Clearflag = 1;
		Play(1f);
		Assert.Equal(left, Get<Limit>("Limit").limitTime);
		clearjudge.Clearflag = 0;
		Life.Lifepoint = 0;
		Play(1f);
		Assert.Equal(left, Get<Limit>("Limit").limitTime);
	}

	[Fact]
	public void TouchingTheGoalClearsTheStageWithStarsBonusAndSave()
	{
		Load("Stage_1");
		// A score of 15 gives the perfect result: all stars and "completed" show, currency becomes
		// 251 and Stage_1 is saved as "1,15,1". Then, 2.6 s later, the star effects have run and
		// the after-clear tutorial shows.
		Score.Scorepoint = 15;
		Touch(Find("goaldiamond 1"));
		Assert.Equal(1, clearjudge.Clearflag);
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find("fanfare"));
		Assert.Null(Find("musicnormal"));
		Assert.True(Get<AudioSource>("ClearUI").isPlaying);
		foreach (string shown in new[] { "perfectshare", "Star2", "Star3", "completed" })
		{
			Assert.NotNull(Find(shown));
		}
		Assert.Null(Find("clearshare"));
		Assert.Equal("251", Get<Text>("result5").text);
		Assert.Equal("251", PlayerPrefs.GetString("currency", ""));
		Assert.Equal("1,15,1", PlayerPrefs.GetString("Stage_1", ""));
		Assert.Equal("1", CommonData.Instance.stageClear[1]);
		Play(2.6f);
		Assert.True(Get<Image>("Star2").enabled && Get<Image>("Star3").enabled);
		Assert.Equal(1f, Get<CanvasGroup>("Star1").alpha);
		Assert.True(Get<AudioSource>("Star1").isPlaying);
		Assert.NotNull(Find("AfterClearTutorial"));
	}

	/// <summary>
	/// The bonuses fit 1 plus 100 for a first clear, 50 for a first time star and 100 for a first
	/// full 15 diamonds. That gives 251 above, 1+50 = 51 in row one, 1+100 = 101 in row three, and
	/// 1 when nothing is new. The save keeps the higher diamond count (10 over 5) and any star
	/// already earned.
	/// </summary>
	[Theory]
	[InlineData("1,10,0", 12, 60, "51", "1,12,1", "clearshare newrecord Star2")]
	[InlineData("1,15,1", 15, 60, "1", "1,15,1", "perfectshare Star2 Star3 completed")]
	[InlineData("0,0,0", 3, 10, "101", "1,3,0", "clearshare newrecord")]
	[InlineData("1,10,0", 5, 14, "1", "1,10,0", "clearshare")]
	public void AClearPaysOnlyNewStarsAndKeepsTheBest(string saved, int score, float left, string bonus, string savedAfter, string shown)
	{
		Load("Stage_1");
		// The record is written and loaded before the reload, so the stage starts from it.
		PlayerPrefs.SetString("Stage_1", saved);
		CommonData.Instance.loadSaveData();
		Application.LoadLevel("Stage_1");
		Play(2 * Dt);
		Score.Scorepoint = score;
		Get<Limit>("Limit").limitTime = left;
		Touch(Find("goaldiamond 1"));
		Assert.Equal(bonus, Get<Text>("result5").text);
		Assert.Equal(savedAfter, PlayerPrefs.GetString("Stage_1", ""));
		string[] all = { "clearshare", "perfectshare", "newrecord", "Star2", "Star3", "completed" };
		Assert.Equal(shown, string.Join(" ", all.Where(n => Find(n) != null)));
	}

	/// <summary>
	/// The time star needs more time left than the stage's mission time: 12 over 10 earns it and 50
	/// more, while 17 under 20 doesn't.
	/// </summary>
	[Theory]
	[InlineData(20, 17f, false)]
	[InlineData(10, 12f, true)]
	public void TheTimeStarFollowsTheStagesMissionTime(int mission, float left, bool star)
	{
		Load("Stage_1");
		CommonData.Instance.stageMissionTime[1] = mission;
		Get<Limit>("Limit").limitTime = left;
		Touch(Find("goaldiamond 1"));
		Host.Frame(Dt);
		Assert.Equal(star, Find("Star2") != null && Get<Image>("Star2").enabled);
		Assert.Equal(star ? "151" : "101", Get<Text>("result5").text);
		Assert.Equal(star ? "1,0,1" : "1,0,0", PlayerPrefs.GetString("Stage_1", ""));
	}

	[Fact]
	public void TheGoalDoesNothingForOthersWithNoLifeOrTwice()
	{
		Load("Stage_1");
		// A Blast touch, and a player touch with no life, both fail to clear. Two touches with
		// life pay 151 only once, with no full-diamond bonus.
		Touch(Find("goaldiamond 1"), "Blast");
		Life.Lifepoint = 0;
		Touch(Find("goaldiamond 1"));
		Assert.Equal(0, clearjudge.Clearflag);
		Life.Lifepoint = 1;
		Touch(Find("goaldiamond 1"));
		Touch(Find("goaldiamond 1"));
		Assert.Equal("151", PlayerPrefs.GetString("currency", ""));
	}

	[Fact]
	public void BackKeyInAStageLeavesAfterAClearOrGameOverAndElsePauses()
	{
		Load("Stage_1");
		// During play the back key presses the pause button and stays in the stage. After a death
		// (one frame later) or a clear, it loads Menu.
		int paused = 0;
		Get<Button>("PauseButton").onClick.AddListener(() => paused++);
		Key();
		Assert.Equal(1, paused);
		Assert.Equal("Stage_1", Application.loadedLevelName);
		Life.Lifepoint = 0;
		Host.Frame(Dt);
		Key();
		Assert.Equal("Menu", Application.loadedLevelName);
		Load("Stage_1");
		Touch(Find("goaldiamond 1"));
		Key();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void AWatchedVideoRestartsTheStageAsARetryWithTheSoundMutedMeanwhile()
	{
		Load("Stage_1");
		Life.Lifepoint = 0;
		Play(3 * Dt);
		bool mutedDuringVideo = false;
		// Records, while the video result callback runs, whether the result sound is stopped and
		// the normal music is absent.
		Action<bool, string, int> watch = (success, zone, amount) => mutedDuringVideo = resultsoundOn.stop && Find("musicnormal") == null;
		ADCAdManager.AddOnV4VCResultMethod(watch);
		Get<Button>("BoostRetryButton").onClick.Invoke();
		ADCAdManager.RemoveOnV4VCResultMethod(watch);
		Assert.True(mutedDuringVideo);
		// After a watched video the sound is back and the retry flag is set. Two frames later
		// Stage_1 restarts with one life and the pan skipped.
		Assert.False(resultsoundOn.stop);
		Assert.True(CommonData.Instance.pushedBoostRetryButton);
		Play(2 * Dt);
		Assert.Equal("Stage_1", Application.loadedLevelName);
		Assert.Equal(1, Life.Lifepoint);
		Assert.Equal(Vector3.zero, Camera.main.transform.position);
		Life.Lifepoint = 0;
		Play(3 * Dt);
		// Without a watched video, the button leaves the player dead, sets no flag and stays
		// usable.
		CommonData.Instance.pushedBoostRetryButton = false;
		ADCAdManager.videoWatched = false;
		Get<Button>("BoostRetryButton").onClick.Invoke();
		Play(2 * Dt);
		Assert.False(CommonData.Instance.pushedBoostRetryButton);
		Assert.Equal(0, Life.Lifepoint);
		Assert.False(resultsoundOn.stop);
		Assert.True(Get<Button>("BoostRetryButton").interactable);
	}

	[Fact]
	public void TheBoostRetryButtonWaitsForAVideoAndItsTipsSwapAfterTwoSeconds()
	{
		Load("Stage_1");
		// The button stays off until a video is ready. Its first tip is replaced by the second
		// after about 2 s.
		ADCAdManager.videoReady = false;
		Life.Lifepoint = 0;
		Play(3 * Dt);
		Assert.False(Get<Button>("BoostRetryButton").interactable);
		ADCAdManager.videoReady = true;
		Host.Frame(Dt);
		Assert.True(Get<Button>("BoostRetryButton").interactable);
		Assert.NotNull(Find("tips1"));
		Play(2.1f);
		Assert.Null(Find("tips1"));
		Assert.NotNull(Find("tips2"));
	}
}
