/*
 * Runs the Growth shop scene with a chosen saved currency and set of power levels. It checks
 * buying, refusing, the maxed level, the confirmation pop-up and the back key. Each test goes
 * through Shop, which seeds PlayerPrefs via the Menu scene's CommonData before the shop loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ShopTests
{
	/// <summary>
	/// Menu is loaded first so CommonData exists, and the prefs are written and loaded before
	/// Growth starts. Three frames let the shop build its labels and buttons from them.
	/// </summary>
	static void Shop(int currency, string powers)
	{
		Load("Menu");
		PlayerPrefs.SetString("currency", "" + currency);
		PlayerPrefs.SetString("powerStatus", powers);
		CommonData.Instance.loadSaveData();
		Application.LoadLevel("Growth");
		Play(3 * Dt);
	}

	static string Text(string name) { return Get<Text>(name).text; }

	[Theory]
	[InlineData("Magnet", "2,1,1")]
	[InlineData("Hat", "1,2,1")]
	[InlineData("Clock", "1,1,2")]
	public void BuyingALevelTakesThePriceAndSavesTheLevel(string item, string saved)
	{
		// Level 1 costs 300 and level 2 costs 400, so 350 buys one level and leaves 50. That can't
		// pay the next level, so the button turns off and fades to 0.6.
		Shop(350, "1,1,1");
		Assert.Equal("350", Text("Amount"));
		Assert.Equal("300", Text(item + " price"));
		Assert.True(Get<Button>(item).interactable);
		Get<Button>(item).onClick.Invoke();
		Host.Frame(Dt);
		Assert.Equal("50", Text("Amount"));
		Assert.Equal("2", Text(item + " level"));
		Assert.Equal("400", Text(item + " price"));
		// There is one marker object per owned level among the seven, so two after the purchase.
		Assert.Equal(2, Enumerable.Range(1, 7).Count(i => Find(item + " level " + i) != null));
		Assert.Equal("50", PlayerPrefs.GetString("currency", ""));
		// The saved power order is magnet, hat, clock.
		Assert.Equal(saved, PlayerPrefs.GetString("powerStatus", ""));
		Assert.True(Get<GrowthPop>("GrowthPop").fadeInFlag);
		Assert.False(Get<Button>(item).interactable);
		Assert.Equal(0.6f, Get<CanvasGroup>(item).alpha);
	}

	[Theory]
	[InlineData("Magnet")]
	[InlineData("Hat")]
	[InlineData("Clock")]
	public void AnUnaffordableLevelIsNotSold(string item)
	{
		// 299 is one short of the 300 price, so the click changes nothing and no pop-up fades in.
		Shop(299, "1,1,1");
		Assert.False(Get<Button>(item).interactable);
		Get<Button>(item).onClick.Invoke();
		Host.Frame(Dt);
		Assert.Equal("299", Text("Amount"));
		Assert.Equal("1", Text(item + " level"));
		Assert.False(Get<GrowthPop>("GrowthPop").fadeInFlag);
	}

	[Theory]
	[InlineData("Magnet")]
	[InlineData("Hat")]
	[InlineData("Clock")]
	public void TheTopLevelHasNoPriceAndNoButton(string item)
	{
		// At level 7 every item is maxed: the price text is empty and a forced click spends
		// nothing.
		Shop(5000, "7,7,7");
		Assert.Equal("", Text(item + " price"));
		Assert.False(Get<Button>(item).interactable);
		Get<Button>(item).onClick.Invoke();
		Assert.Equal(5000, CommonData.Instance.currency);
	}

	[Fact]
	public void ThePopUpFadesInHoldsAndFadesOutBehindATouchBlock()
	{
		Shop(0, "1,1,1");
		Get<GrowthPop>("GrowthPop").fadeIn();
		Assert.True(Get<AudioSource>("GrowthPop").isPlaying);
		// The fade-in takes about 25 frames, then the pop-up holds. While it fades out, the
		// UnTouchPanel blocks input, and it is removed once alpha reaches 0.
		Play(25 * Dt);
		Assert.Equal(1f, Get<CanvasGroup>("GrowthPop").alpha);
		Play(100 * Dt);
		Assert.True(Get<GrowthPop>("GrowthPop").fadeOutFlag);
		Assert.NotNull(Find("UnTouchPanel"));
		Play(60 * Dt);
		Assert.False(Get<GrowthPop>("GrowthPop").fadeOutFlag);
		Assert.Equal(0f, Get<CanvasGroup>("GrowthPop").alpha);
		Assert.Null(Find("UnTouchPanel"));
	}

	[Fact]
	public void BackKeyInTheShopReturnsToTheMenuOnAndroidOnly()
	{
		Shop(0, "1,1,1");
		// On iPhone the back key does nothing; only Android returns to Menu.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Key();
		Assert.Equal("Growth", Application.loadedLevelName);
		Application.platform = RuntimePlatform.Android;
		Key();
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
