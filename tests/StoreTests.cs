using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : HostTest
{
	/// <summary>
	/// Writes the starting balance to the "cash" pref before Load so the scene opens with it, then
	/// waits 0.1 so later checks see the loaded scene.
	/// </summary>
	static void Open(string scene, int cash)
	{
		PlayerPrefs.SetInt("cash", cash);
		Load(scene);
		Do("wait 0.1");
	}

	/// <summary>
	/// Returns the label of the named Text object, which lets the asserts compare display strings
	/// directly.
	/// </summary>
	static string Text(string name) { return Find<Text>(name).text; }

	// job 6: browse to the second helicopter, buy it, play
	[Fact]
	public void Store1BrowsesBuysAndPlays()
	{
		Open("store1", 20000);
		Assert.Equal("BELL AH-1Z VIPER", Text("JetName"));
		Do("call Store next");
		// Two "next" calls and a 3 second wait are needed before the name reads "ATAK - 120".
		Do("call Store next");
		Do("wait 3");
		Assert.Equal("ATAK - 120", Text("JetName"));
		Assert.Equal("PRICE : $11000", Text("Price"));
		Do("call Store Buy");
		// The 20000 starting balance minus the 11000 price leaves 9000.
		Assert.Equal("9000", Text("Cash"));
		Assert.NotNull(GameObject.Find("PlayButton"));
		Do("call Store Play");
		Assert.Equal("MissionsNew", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("helinum"));
	}

	// job 7: change to the Tiger, buy it with enter, enter again plays it
	[Fact]
	public void Store2ChangesBuysAndEnters()
	{
		Open("store2", 250000);
		Assert.Equal("Life = 600", Text("Life"));
		Do("call Store ChangeHeli Tiger");
		Assert.Equal("Price : 220000$", Text("Price"));
		Assert.Equal("speed = 65%", Text("Speed"));
		Do("call Store enter");
		Assert.Equal("You got a new helicopter", Text("Message"));
		// The 250000 balance minus the 220000 Tiger price leaves 30000.
		Assert.Equal("30000", Text("Cash"));
		Do("call Store enter");
		Assert.Equal("Missions", Application.loadedLevelName);
		// This store saves the choice under "HeliNum", unlike store1's lowercase "helinum".
		Assert.Equal(2, PlayerPrefs.GetInt("HeliNum"));
	}

	// job 8: the older store prices by name and buys
	[Fact]
	public void StoreBuysByName()
	{
		Open("store", 250000);
		Assert.Equal("Price : 400000$", Text("Price"));
		Do("call Store ChangeHeli Tiger");
		Assert.Equal("Price : 220000$", Text("Price"));
		Do("call Store BuyHeli");
		Assert.Equal("You get a new helicopter", Text("Message"));
		Assert.Equal("30000 $", Text("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("tigerstat"));
		Do("call Store back");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	/// <summary>
	/// A balance exactly equal to the 220000 price is refused in both scenes, so cash stays at
	/// 220000 and tigerstat stays 0.
	/// </summary>
	[Theory]
	[InlineData("store")]
	[InlineData("store2")]
	public void StoreTigerNeedsMoreCashThanItsPrice(string scene)
	{
		Open(scene, 220000);
		Do("call Store ChangeHeli Tiger");
		Do("call Store BuyHeli");
		Assert.Equal(0, PlayerPrefs.GetInt("tigerstat"));
		Assert.Equal(220000, PlayerPrefs.GetInt("cash"));
		Assert.Equal("You dont have enough money", Text("Message"));
	}

	[Fact]
	public void Store2OwnedHeliPlaysWithoutCharge()
	{
		// Presetting Cobrastat to 1 marks the Cobra as owned, so the button shows the play sprite,
		// buying is refused, and Upgrde opens upgradescene with cash untouched.
		PlayerPrefs.SetInt("Cobrastat", 1);
		Open("store2", 500000);
		Do("call Store ChangeHeli Cobra");
		Assert.Equal("play", Find<Image>("PurchaseButton").sprite.name);
		Do("call Store BuyHeli");
		Assert.Equal("You already have this helicopter", Text("Message"));
		Do("call Store Upgrde");
		Assert.Equal("upgradescene", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("HeliNum"));
		Assert.Equal(500000, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void Store2ComingSoonHeliCannotBeBought()
	{
		Open("store2", 900000);
		// Chinook shows the CommingSoon object instead of PurchaseButton, and buying it is
		// refused.
		Do("call Store ChangeHeli Chinook");
		Assert.NotNull(GameObject.Find("CommingSoon"));
		Assert.Null(GameObject.Find("PurchaseButton"));
		Do("call Store BuyHeli");
		Assert.Equal("cant get this in beginner level", Text("Message"));
	}

	/// <summary>
	/// This tests the boundary at the 11000 price. With 11000 the buy succeeds: cash drops to 0,
	/// boosts go from 2 to 6, and the Play button and top bar show. With 10999 nothing is charged
	/// and PurchaseBundle opens with TopBar hidden.
	/// </summary>
	[Theory]
	[InlineData(11000, true)]
	[InlineData(10999, false)]
	public void Store1BuysWithEnoughCashElseOpensBundle(int cash, bool bought)
	{
		// Setting helinum to 1 opens store1 on the ATAK - 120.
		PlayerPrefs.SetInt("helinum", 1);
		PlayerPrefs.SetInt("boosts", 2);
		Open("store1", cash);
		Do("call Store Buy");
		Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("ATAK - 120"));
		Assert.Equal(bought ? 0 : cash, PlayerPrefs.GetInt("cash"));
		Assert.Equal(bought ? 6 : 2, PlayerPrefs.GetInt("boosts"));
		Assert.Equal(bought, GameObject.Find("PlayButton") != null);
		Assert.Equal(bought, GameObject.Find("BuyButton") == null);
		Assert.Equal(!bought, GameObject.Find("PurchaseBundle") != null);
		Assert.Equal(bought, GameObject.Find("TopBar") != null);
	}

	[Fact]
	public void Store1EscapeClosesBundleThenLeaves()
	{
		Open("store1", 0);
		Do("call Store ShowPurchaseBundle");
		// The first Escape only closes the bundle and keeps store1 loaded. The second Escape
		// leaves for NightMenuScene.
		Do("key Escape");
		Assert.Null(GameObject.Find("PurchaseBundle"));
		Assert.NotNull(GameObject.Find("TopBar"));
		Assert.Equal("store1", Application.loadedLevelName);
		Do("key Escape");
		Do("wait 0.1");
		Assert.Equal("NightMenuScene", Application.loadedLevelName);
	}

	/// <summary>
	/// From index 4, "next" wraps to 0 (Viper, speed bar 0.35). From index 0, "previous" wraps to 4
	/// (Havoc, 0.9). The bar scale is compared to 3 decimal places.
	/// </summary>
	[Theory]
	[InlineData(4, "next", 0, "Viper", "BELL AH-1Z VIPER", 0.35f)]
	[InlineData(0, "previous", 4, "Havoc", "MI 28 HAVOC", 0.9f)]
	public void Store1WrapsAroundBothWays(int from, string step, int to, string heli, string name, float speed)
	{
		PlayerPrefs.SetInt("helinum", from);
		Open("store1", 0);
		Do("call Store " + step);
		Do("wait 1.3");
		Assert.Equal(name, Text("JetName"));
		Assert.Equal(to, PlayerPrefs.GetInt("helinum"));
		Assert.NotNull(GameObject.Find(heli));
		Assert.Equal(speed, Find<Image>("Speed").rectTransform.localScale.x, 3);
		// After the 1.5 second wait, a second step in the same direction must move on, so the name
		// changes.
		Do("wait 1.5");
		Do("call Store " + step);
		Do("wait 3");
		Assert.NotEqual(name, Text("JetName"));
	}

	[Fact]
	public void StoreMessageClearedAfterThreeSeconds()
	{
		Open("store", 0);
		Do("call Store ChangeHeli havoc");
		// Havoc shows "500000+ $" and cannot be bought.
		Assert.Equal("Price : 500000+ $", Text("Price"));
		Do("call Store BuyHeli");
		Assert.Equal("cant get this in beginner level", Text("Message"));
		// The message is still shown at 2.9 seconds and is empty by 3.1 seconds.
		Do("wait 2.9");
		Assert.Equal("cant get this in beginner level", Text("Message"));
		Do("wait 0.2");
		Assert.Equal("", Text("Message"));
	}
}
