/*
 * LevelTest's Play seeds SkipDemo, loads a level and runs half a second, and SaveWeapon writes the
 * per-weapon keys a level reads while loading, so a pref meant to matter is set before Play. The
 * test classes cover pause and end states, the saved profile, shop prices, the HUD, missions and
 * the intro. They drive Escape, the stick and example commands, then read LevelControl's status,
 * Time.timeScale and PlayerPrefs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The commando levels' tests: each loads the example's level scene, as the player starts it.
public abstract class LevelTest : HostTest
{
	// a level a moment after it loads; with SkipDemo set, the intro is skipped at once (the level deletes it, so it applies to one load)
	protected static void Play(int level, bool skipIntro = true)
	{
		if (skipIntro)
			PlayerPrefs.SetInt("SkipDemo", 1);
		Load("Level" + level);
		// Half a second gives the level's start-up scripts time to run before the test acts.
		Host.Run(0.5f);
	}

	// forward on the stick for that long
	protected static void Walk(float seconds)
	{
		Host.SetAxis("Vertical", 1);
		Host.Run(seconds);
		// The axis goes back to 0 so later frames do not keep walking.
		Host.SetAxis("Vertical", 0);
	}

	protected static string Text(string name)
	{
		return Go(name).GetComponent<Text>().text;
	}

	protected static string Sprite(string name)
	{
		// This throws if the Image has no sprite.
		return Go(name).GetComponent<Image>().sprite.name;
	}

	protected static GameStatus Status { get { return LevelControl.instance.gameStatus; } }

	protected static WeaponBehavior Weapon(int index)
	{
		return Go("Weapons").GetComponent<PlayerWeapons>().weaponOrder[index].GetComponent<WeaponBehavior>();
	}

	// a weapon as PlayerProfile saves it
	protected static void SaveWeapon(int index, bool have, int perClip, float damage)
	{
		// The saved ammo is two clips: perClip 60 gives ammo 120, with 60 in the clip.
		PlayerPrefs.SetInt("haveWeapon" + index, have ? 1 : 0);
		PlayerPrefs.SetInt("ammo" + index, perClip * 2);
		PlayerPrefs.SetInt("bulletsLeft" + index, perClip);
		PlayerPrefs.SetInt("bulletsPerClip" + index, perClip);
		PlayerPrefs.SetInt("bulletsToReload" + index, perClip);
		PlayerPrefs.SetFloat("damage" + index, damage);
	}
}

public class LevelStatusTests : LevelTest
{
	[Fact]
	public void EscapePausesAndResumesAndClearingSavesProgress()
	{
		Play(2);
		// The radio stops while paused and plays again on resume.
		AudioSource radio = Find<AudioSource>("GHQ");
		radio.Play();
		Do("key Escape");
		Assert.True(Shown("PauseDialog"));
		Assert.False(Shown("PlayDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(radio.isPlaying);
		Do("key Escape");
		Assert.True(Shown("PlayDialog"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(radio.isPlaying);

		Walk(7.5f);
		Assert.Equal(GameStatus.Clear, Status);
		// The status is Clear at once, but its dialog waits about 3.2 s.
		Assert.False(Shown("ClearDialog"));
		Do("wait 3.2");
		Assert.True(Shown("ClearDialog"));
		Assert.Equal(0, Time.timeScale);
		// The level ran about 8 s from its load, 0.5 s in Play plus 7.5 s walking. The pattern
		// accepts 00:06 to 00:08.
		Assert.Matches("^00:0[6-8]$", Text("ClearTime"));
		Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
	}

	/// <summary>
	/// Rows: clearing level 2 over a saved 1 saves 2, over a saved 5 keeps 5, and failing with
	/// nothing saved writes no key, so -1 comes back.
	/// </summary>
	[Theory]
	[InlineData(GameStatus.Clear, 1, 2)]
	[InlineData(GameStatus.Clear, 5, 5)]
	[InlineData(GameStatus.Failed, -1, -1)]
	public void ProgressKeepsTheHighestLevelCleared(GameStatus end, int saved, int expected)
	{
		if (saved >= 0)
			PlayerPrefs.SetInt("currentLevel", saved);
		Play(2);
		LevelControl.instance.GameStatusChange(end);
		Assert.Equal(expected, PlayerPrefs.GetInt("currentLevel", -1));
	}

	[Fact]
	public void FailedShowsItsTimeThenItsDialogAndMenuGoesBackThroughTheEnvironment()
	{
		Play(3);
		Host.Run(2);
		LevelControl.instance.GameStatusChange(GameStatus.Failed);
		// The timer reads 00:02 after the extra 2 s of play.
		Assert.Equal("00:02", Text("FailedTime"));
		Host.Run(3);
		// The failed dialog waits between 3 and 3.2 s.
		Assert.False(Shown("FailedDialog"));
		Host.Run(0.2f);
		Assert.True(Shown("FailedDialog"));
		Assert.False(Shown("PlayDialog"));

		Do("call LevelControl MenuButton_Click true");
		// Going to the menu saves "Level" as the window to open and undoes the pause. The menu
		// scene is loaded within a second.
		Assert.Equal("Level", PlayerPrefs.GetString("MenuWindow"));
		Assert.Equal(1, Time.timeScale);
		Host.Run(1);
		Assert.Equal("NightMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void RestartReloadsTheLevelWithinItsEnvironment()
	{
		Play(5);
		LevelControl before = LevelControl.instance;
		Do("key Escape");
		// The status crosses the example's command line as its number.
		Do("call LevelControl GameStatusChange " + (int)GameStatus.Restart);
		Assert.Equal(1, Time.timeScale);
		Host.Run(1);
		Assert.Equal("Level5", Application.loadedLevelName);
		Assert.NotEqual(before, LevelControl.instance);
		// The reload keeps the environment and, with SkipDemo already used, starts locked in the
		// intro.
		Assert.True(Shown("Env"));
		Assert.True(InputControl.instance.lockControls);
	}

	[Fact]
	public void PauseGivesBackASlowedTimeScale()
	{
		Play(2);
		Time.timeScale = 0.5f;
		Do("key Escape");
		Assert.Equal(0, Time.timeScale);
		// a second pause, the video dialog over the pause menu, keeps the game paused and the slowed scale
		Do("call LevelControl VideoDialog true");
		Assert.Equal(0, Time.timeScale);
		Do("call LevelControl VideoDialog false");
		// Closing the video dialog restores 0.5, the scale from before the first pause.
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void EscapeInPauseClosesTheCoinsThenTheBundleThenResumes()
	{
		Play(2);
		Do("key Escape");
		Go("CoinsDialog").SetActive(true);
		Do("call Shop BundleSwitch true");
		// Each Escape closes one layer, first the coins, then the bundle, and only the third
		// resumes.
		Do("key Escape");
		Assert.False(Shown("CoinsDialog"));
		Assert.True(Shown("Bundle"));
		Do("key Escape");
		Assert.False(Shown("Bundle"));
		Assert.True(Shown("BundleButton"));
		Assert.Equal(GameStatus.Pause, Status);
		Do("key Escape");
		Assert.Equal(GameStatus.Resume, Status);
	}

	[Fact]
	public void VideoDialogLocksAndPausesUntilClosed()
	{
		Play(2);
		Do("call LevelControl VideoDialog true");
		Assert.True(Shown("VideoDialog"));
		Assert.True(InputControl.instance.lockControls);
		Assert.Equal(0, Time.timeScale);
		Do("call LevelControl VideoDialog false");
		Assert.False(Shown("VideoDialog"));
		Assert.False(InputControl.instance.lockControls);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("PlayDialog") && Shown("Joystick"));
		Do("key Escape");
		Assert.Equal(GameStatus.Pause, Status);
	}

	/// <summary>
	/// This key is RemoveAds, not the Removeads key of the ads tests. It is set after the level
	/// loads, so it is read when the pause happens.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PauseShowsTheMediumBannerAndAnAdUnlessAdsAreRemoved(bool removed)
	{
		Play(2);
		if (removed)
			PlayerPrefs.SetInt("RemoveAds", 1);
		string log = Out(() => { Do("key Escape"); Host.Run(0.5f); });
		Assert.Equal(!removed, log.Contains("Calling Ads : Status Pause"));
		Assert.Equal(!removed, log.Contains("(300x250 at 0,50): shown"));
	}

	/// <summary>
	/// Worked: 125 s is 2 minutes 5 seconds, so "02:05"; zero gives "00:00".
	/// </summary>
	[Theory]
	[InlineData(125, "02:05")]
	[InlineData(0, "00:00")]
	public void TimeStringsPadMinutesAndSeconds(float seconds, string expected)
	{
		Play(2);
		Assert.Equal(expected, LevelControl.instance.GetTimeString(seconds));
	}
}

public class LevelProfileTests : LevelTest
{
	[Fact]
	public void WeaponsAndHealthLoadFromPrefsAndAreSavedWhenTheLevelEnds()
	{
		SaveWeapon(4, true, 60, 30);
		PlayerPrefs.SetFloat("PlayerHealth", 400);
		Play(3);
		Assert.True(Weapon(4).haveWeapon);
		Assert.Equal(60, Weapon(4).bulletsPerClip);
		Assert.Equal(400, Go("Player").GetComponent<FPSPlayer>().hitPoints);

		// Ending the level saves the changed health, clip, barrel bullets and status. Weapon 7,
		// never saved as owned, is stored as 0.
		Do("set Player FPSPlayer.hitPoints 250");
		Weapon(4).bulletsLeft = 7;
		PlayerProfile.instance.barrelBullets = 9;
		PlayerProfile.instance.BarrelBulletsStatusProp = true;
		LevelControl.instance.GameStatusChange(GameStatus.Failed);
		Assert.Equal(9, PlayerPrefs.GetFloat("BarrelBullets"));
		Assert.Equal(1, PlayerPrefs.GetInt("BarrelBulletsStatus"));
		Assert.Equal(250, PlayerPrefs.GetFloat("PlayerHealth"));
		Assert.Equal(7, PlayerPrefs.GetInt("bulletsLeft4"));
		Assert.Equal(0, PlayerPrefs.GetInt("haveWeapon7"));
	}

	/// <summary>
	/// Rows: level 1 raises a saved 300 to 1000, level 2 raises 2 to 5, and with no saved health
	/// the level starts at 1000.
	/// </summary>
	[Theory]
	[InlineData(1, 300f, 1000f)]
	[InlineData(2, 2f, 5f)]
	[InlineData(2, -1f, 1000f)]
	public void HealthLoadsClampedAndLevel1RaisesItTo1000(int level, float saved, float expected)
	{
		if (saved >= 0)
			PlayerPrefs.SetFloat("PlayerHealth", saved);
		Play(level);
		Assert.Equal(expected, Go("Player").GetComponent<FPSPlayer>().hitPoints);
	}

	[Fact]
	public void NextWeaponTakesTheNextOwnedOneAndWrapsFromTheLast()
	{
		SaveWeapon(5, true, 30, 20);
		SaveWeapon(7, true, 10, 20);
		Play(2);
		PlayerWeapons pw = Go("Weapons").GetComponent<PlayerWeapons>();
		Assert.Equal(2, pw.currentWeapon);
		// From weapon 2 the next owned one is 5, the AK47, reached within 0.7 s.
		PlayerProfile.instance.StartCoroutine(PlayerProfile.instance.NextWeapon());
		Host.Run(0.7f);
		Assert.Equal(5, pw.currentWeapon);
		Assert.True(Shown("AK47"));
		Assert.False(Shown("Pistol"));
		pw.currentWeapon = 7;
		// From the last owned weapon, 7, it wraps to 0 within one frame.
		PlayerProfile.instance.StartCoroutine(PlayerProfile.instance.NextWeapon());
		Host.Frame();
		Assert.Equal(0, pw.currentWeapon);
	}
}

public class LevelShopTests : LevelTest
{
	[Fact]
	public void ShopShowsUpgradePricesAndSwitchesTabsAndBundle()
	{
		Play(2);
		Do("key Escape");
		Do("call Shop upgradesSwitch");
		Assert.True(Shown("Upgrades"));
		Assert.False(Shown("Items"));
		Assert.Equal("ShopUpgradesTab", Sprite("Shop"));
		Assert.Equal(new[] { "100", "200", "150", "150", "150" },
			new[] { "Knifedamage", "Snipermagazine", "MP5magazine", "M4magazine", "AK47magazine" }.Select(Text));
		Do("call Shop itemsSwitch");
		Assert.True(Shown("Items"));
		Assert.Equal("ShopItemsTab", Sprite("Shop"));
		Do("call Shop BundleSwitch true");
		Assert.True(Shown("Bundle"));
		Assert.False(Shown("BundleButton"));
	}

	[Fact]
	public void PricesAreBaseTimesLevelWithMaxLevelsAtTheTop()
	{
		SaveWeapon(1, true, 0, 105);
		SaveWeapon(7, true, 50, 20);
		SaveWeapon(4, false, 0, 20);
		Play(2);
		Do("key Escape");
		// With these saves the knife's price is three times its base of 100.
		Assert.Equal("300", Text("Knifedamage"));
		Assert.Equal("Max Levels", Text("Snipermagazine"));
		Assert.Equal("0", Text("MP5magazine"));
	}

	[Fact]
	public void EachBundleRaisesThePricesOneLevelFromTheBase()
	{
		Play(2);
		Do("key Escape");
		Host.Frame();
		PlayerProfile.instance.BundlePurchased();
		PlayerProfile.instance.BundlePurchased();
		// Two bundles put every price at three times its base: 100, 150 and 200 become 300, 450
		// and 600. They also raise the hit points to 7000, remove ads and set weapon 4's clip to
		// 90.
		Assert.Equal("300", Text("Knifedamage"));
		Assert.Equal("450", Text("MP5magazine"));
		Assert.Equal("600", Text("Snipermagazine"));
		Assert.Equal(7000, Go("Player").GetComponent<FPSPlayer>().hitPoints);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(90, PlayerPrefs.GetInt("bulletsPerClip4"));
	}

	// the bundle is the store's reward after a payment: the example's call refuses it
	[Fact]
	public void TheExampleRefusesTheBundleThatOnlyAPaymentGives()
	{
		Play(2);
		// The call throws, and neither ads nor health change.
		Assert.Throws<ArgumentException>(() => Do("call PlayerProfile BundlePurchased"));
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(1000, Go("Player").GetComponent<FPSPlayer>().hitPoints);
	}
}

public class LevelHudTests : LevelTest
{
	[Fact]
	public void HudFollowsTheWeaponAmmoAndStance()
	{
		Play(2);
		Host.Run(0.3f);
		// The text is the clip over the ammo left.
		Assert.Equal("12/36", Text("Ammo"));
		Assert.Equal("Pistol", Sprite("WeaponImage"));
		Weapon(2).bulletsLeft = 6;
		Go("Player").GetComponent<FPSRigidBodyWalker>().crouched = true;
		Host.Run(0.3f);
		Assert.Equal("6/36", Text("Ammo"));
		// 6 of a 12-round clip fills the bar to 0.5.
		Assert.Equal(0.5f, Go("ReloadBar").GetComponent<Slider>().value);
		Assert.True(Shown("StandButton"));
		Assert.False(Shown("CrouchButton"));

		PlayerWeapons pw = Go("Weapons").GetComponent<PlayerWeapons>();
		pw.StartCoroutine(pw.SelectWeapon(1, true));
		Host.Run(0.3f);
		// The knife has no ammo text and cannot zoom.
		Assert.Equal("", Text("Ammo"));
		Assert.Equal("Knife", Sprite("WeaponImage"));
		Assert.False(Go("ZoomButton").GetComponent<Button>().interactable);
	}

	/// <summary>
	/// Rows: 1000 shows full health, 10 a quarter, 0 none. 2500 adds the second armour image at
	/// 150%.
	/// </summary>
	[Theory]
	[InlineData(1000f, "Health100", null)]
	[InlineData(10f, "Health25", null)]
	[InlineData(0f, "Health0", null)]
	[InlineData(2500f, "Health100", "Armor2 150%")]
	public void HealthAndArmourImagesFollowTheHitPoints(float hitPoints, string health, string armour)
	{
		Play(2);
		Do("set Player FPSPlayer.hitPoints " + hitPoints);
		Host.Frame();
		Assert.Equal(health, Sprite("HealthImage"));
		Assert.Equal(armour != null, Shown("ArmorImage"));
		if (armour != null)
			Assert.Equal(armour, Sprite("ArmorImage") + " " + Text("ArmorText"));
	}

	[Fact]
	public void LowHealthOpensTheRecoveryDialogWhichPausesUntilClosed()
	{
		PlayerPrefs.SetFloat("PlayerHealth", 50);
		Play(2);
		Assert.True(Shown("HealthRecovery"));
		Assert.Equal(0, Time.timeScale);
		// 0.05 is the saved 50 over 1000, the health a level gives when none is saved.
		Assert.Equal(0.05f, Go("SavedHealth").GetComponent<Slider>().value, 3);
		Do("call HUD HealthRecoveryDialog false");
		Assert.False(Shown("HealthRecovery"));
		Assert.True(Shown("PlayDialog"));
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// Rows: no barrel bullets hide the silencer button. With 20 it shows, at full white when the
	/// status is 1 and with red 0.5 otherwise.
	/// </summary>
	[Theory]
	[InlineData(0f, 1, false, false)]
	[InlineData(20f, 1, true, true)]
	[InlineData(20f, 0, true, false)]
	public void SilencerShowsWhileBarrelBulletsLast(float bullets, int status, bool shown, bool on)
	{
		PlayerPrefs.SetFloat("BarrelBullets", bullets);
		PlayerPrefs.SetInt("BarrelBulletsStatus", status);
		Play(2);
		Assert.Equal(shown, Shown("SilencerButton"));
		if (shown) {
			Assert.Equal("20", Text("SilencerBullets"));
			Assert.Equal(on ? Color.white.r : 0.5f, Go("SilencerButton").GetComponent<Image>().color.r);
		}
	}

	[Fact]
	public void WithoutItsWeaponsSetOrTaggedTheHudTakesThemFromTheCamera()
	{
		Play(2);
		GUIUpdatePlayMode hud = Go("HUD").GetComponent<GUIUpdatePlayMode>();
		hud.playerWeapons = null;
		Go("Weapons").tag = "Untagged";
		// With neither the field set nor the tag to find, the copy still has to reach the Weapons
		// object's component by its first frame.
		GUIUpdatePlayMode copy = ((GameObject)UnityEngine.Object.Instantiate(hud.gameObject, Vector3.zero, Quaternion.identity)).GetComponent<GUIUpdatePlayMode>();
		Host.Frame();
		Assert.Same(Go("Weapons").GetComponent<PlayerWeapons>(), copy.playerWeapons);
	}
}

public class LevelMissionTests : LevelTest
{
	[Fact]
	public void ReachingTheLevelEndCompletesTheMission()
	{
		Play(2);
		Assert.True(Shown("mission_2"));
		Walk(7.5f);
		Assert.True(Shown("mission_complete"));
		Assert.False(Shown("mission_2"));
		Assert.Equal(GameStatus.Clear, Status);
		Assert.True(LevelControl.instance.locked);
	}

	[Theory]
	[InlineData(1, "Enemy")]
	[InlineData(6, "Crate")]
	public void KillMissionsCompleteOnceTheTargetsAreGone(int level, string targets)
	{
		Play(level);
		Assert.Equal(level != 1, Shown("mission_" + level));
		// The length check keeps names with one character after the prefix, such as Enemy1, and
		// drops a bare Enemy or Enemy10.
		GameObject[] all = Host.AllObjects().Where(o => o.name.StartsWith(targets) && o.name.Length == targets.Length + 1).ToArray();
		Assert.Equal(3, all.Length);
		// Two of three targets gone is not enough; the third clears the level.
		Do("destroy " + all[0].name);
		Do("destroy " + all[1].name);
		Host.Run(0.3f);
		Assert.NotEqual(GameStatus.Clear, Status);
		Do("destroy " + all[2].name);
		Host.Run(0.3f);
		Assert.Equal(GameStatus.Clear, Status);
	}

	[Fact]
	public void Level4ShowsItsInstructionsInTurnAndOpensTheLevelEndOnceTheGuardsAreGone()
	{
		Play(4);
		Assert.True(Shown("mission_4"));
		Do("destroy Enemy1");
		Do("destroy Enemy2");
		Host.Run(0.3f);
		// The level end appears only after the third guard is destroyed.
		Assert.False(Shown("LevelEndMarker"));
		Do("destroy Enemy3");
		Host.Run(0.3f);
		Assert.True(Shown("LevelEndMarker"));
		Walk(3.5f);
		Assert.True(Shown("what_to_do"));
		Walk(4);
		Assert.True(Shown("explosive_material"));
		Assert.Equal(GameStatus.Clear, Status);
		// the clear stops time; the complete instruction still gets its turn
		Host.Run(4);
		Assert.True(Shown("mission_complete"));
	}

	[Fact]
	public void Level5PickedKitAndPlantedBombsOpenTheLevelEnd()
	{
		Play(5);
		// The level starts with 2 of 2 bombs and a three-minute timer.
		Assert.Equal("2 / 2", Text("Inventory"));
		Assert.Equal("03:00", Text("BombTimerText"));
		Walk(1.5f);
		Host.Run(0.4f);
		Assert.True(Shown("TapToPick"));
		// The touch lands where the kit's icon is, now that the player is in range.
		Do("touch 1200 460 Began");
		Host.Run(0.4f);
		Assert.False(Shown("BombKit"));
		Assert.True(Shown("BombButton"));
		Assert.True(Shown("KnifePickup"));
		Do("call Inventory RemoveBomb");
		Do("call Inventory RemoveBomb");
		// the bombs planted, shown once mission_5 has had its 4 s
		Host.Run(1.3f);
		Assert.Equal("0 / 2", Text("Inventory"));
		Assert.True(Shown("all_bombs_planted"));
		Assert.True(Shown("LevelEndMarker"));
		Walk(6.5f);
		Assert.Equal(GameStatus.Clear, Status);
		// A fresh load has no kit picked, so the bomb button is hidden again.
		Play(5);
		Assert.False(Shown("BombButton"));
	}

	[Fact]
	public void Level5TimerRunningOutFailsTheLevel()
	{
		Play(5);
		// Setting the sliders to 0 and 2 leaves two seconds on the timer.
		Go("Minutes").GetComponent<Slider>().value = 0;
		Go("Seconds").GetComponent<Slider>().value = 2;
		Host.Run(1.1f);
		// One second later the timer reads 00:01 and the level is still running; the next second
		// fails it.
		Assert.Equal("00:01", Text("BombTimerText"));
		Assert.Equal(GameStatus.Resume, Status);
		Host.Run(1);
		Assert.Equal(GameStatus.Failed, Status);
	}

	[Fact]
	public void Level9LevelEndPlaysTheEndSceneThenCompletes()
	{
		Play(9);
		Walk(7.5f);
		// The end scene locks the controls, and the level counts as cleared only after it has
		// played.
		Assert.True(Shown("EndScene"));
		Assert.True(InputControl.instance.lockControls);
		Assert.NotEqual(GameStatus.Clear, Status);
		Host.Run(10);
		Assert.Equal(GameStatus.Clear, Status);
		Assert.Equal(9, PlayerPrefs.GetInt("currentLevel"));
	}
}

public class LevelIntroTests : LevelTest
{
	[Fact]
	public void IntroLocksControlsUntilSkipped()
	{
		Play(2, false);
		Assert.True(InputControl.instance.lockControls);
		// The intro's camera sees only 1 unit; skipping restores 750.
		Assert.Equal(1, Camera.main.farClipPlane);
		Assert.False(Shown("PlayDialog"));
		Assert.False(Shown("Radar"));
		Walk(1);
		// Stick input is ignored while locked, so the player stays at the origin.
		Assert.Equal(Vector3.zero, Go("Player").transform.position);

		Do("call LevelRestartManager SkipStandupAnim");
		Assert.False(InputControl.instance.lockControls);
		Assert.Equal(750, Camera.main.farClipPlane);
		Assert.False(Shown("AnimationCamera"));
		Assert.False(Shown("AnimationGUI"));
		Assert.True(Shown("PlayDialog"));
		Assert.True(Shown("Radar"));
		Assert.Equal(GameStatus.Resume, Status);
	}

	[Fact]
	public void SkipDemoSkipsTheIntroOnceAndDropsTheRadio()
	{
		Play(3);
		Assert.False(InputControl.instance.lockControls);
		// The level deletes SkipDemo as it uses it and removes the radio object.
		Assert.False(PlayerPrefs.HasKey("SkipDemo"));
		Assert.False(Host.AllObjects().Any(o => o.name == "Wireless"));
		Assert.Equal(GameStatus.Resume, Status);
		// A second load without the pref plays the intro with the radio.
		Load("Level3");
		Host.Run(0.5f);
		Assert.True(InputControl.instance.lockControls);
		Assert.True(Shown("Wireless"));
	}

	[Fact]
	public void AnimationControllerSetsOnlyTheChosenBoolUnlessLocked()
	{
		Play(2, false);
		Animator anim = Go("Soldier").GetComponent<Animator>();
		Do("call Soldier UpdateAnimation 2");
		// The bool names are the AnimationType names of the numbers passed.
		Assert.True(anim.GetBool(((AnimationType)2).ToString()));
		Assert.False(anim.GetBool(((AnimationType)1).ToString()));
		Go("Soldier").GetComponent<AnimationController>().locked = true;
		Do("call Soldier UpdateAnimation 1");
		// While locked, UpdateAnimation leaves the bools unchanged.
		Assert.True(anim.GetBool(((AnimationType)2).ToString()));
	}

	[Fact]
	public void KnifeLeftInTheLevelHidesOnceOwned()
	{
		SaveWeapon(1, true, 0, 35);
		Play(2);
		// A saved owned knife hides the knife pickup.
		Assert.False(Shown("KnifePickup"));
	}
}
