using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The helicopter missions, driven as the example does: fire buttons touched at their screen pixels, tilt, axes, waits.
public abstract class MissionTest : HostTest
{
	protected const string MissileButton = "touch 1760 310 Began", BulletButton = "touch 1580 190 Began", GunButton = "touch 1760 120 ";

	// the calibration outlives the host: each test starts it at rest
	protected MissionTest() { AccelerometerCalibrator.Calliberate(); }

	// loads the mission and waits past the tilt calibration at 1 s
	protected static GameObject Play(int mission = 1)
	{
		Load("GamePlay" + mission + "n");
		Do("wait 1.1");
		return GameObject.FindWithTag("Player");
	}

	protected static void Missile()
	{
		Do(MissileButton);
		Do("wait 0.5");
	}

	protected static string Text(string name) { return Find<Text>(name).text; }

	protected static GameObject[] Named(string name) { return Host.AllObjects().Where(o => o.name == name).ToArray(); }
}

public class MissionTests : MissionTest
{
	// job 9: the saved helicopter flies by tilt relative to the tilt held at the calibration, or by the sticks when "control" is 1; the camera tilts and pulls back
	[Theory]
	[InlineData(3, 0, "Appache")]
	[InlineData(4, 1, "Havoc")]
	public void FliesTheSavedHelicopter(int heli, int control, string name)
	{
		PlayerPrefs.SetInt("helinum", heli);
		PlayerPrefs.SetInt("control", control);
		Do("tilt 0.3 0.3 0");
		GameObject player = Play();
		Assert.Equal(name, player.name);
		Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		Transform t = player.transform, cam = Camera.main.transform;
		Vector3 at = t.position;
		Do("wait 0.2");
		Assert.Equal(at, t.position);
		float camZ = cam.localPosition.z, yaw = t.eulerAngles.y;
		if (control == 1) {
			Do("axis Horizontal 0.5");
			Do("axis Vertical 0.5");
		} else
			Do("tilt 0.8 0.8 0");
		Do("wait 1");
		Assert.InRange(t.position.z - at.z, 10, 40);
		Assert.InRange(Mathf.DeltaAngle(yaw, t.eulerAngles.y), 20, 40);
		Assert.True(cam.localPosition.z < camZ - 3);
		if (control == 0)
			Assert.InRange(cam.localEulerAngles.x, 10, 45);
	}

	// job 10: a missile hits the turret and is spent, bullets leave the left then the right launcher, no missiles open the bundle
	[Fact]
	public void FireButtonsShootAndSpend()
	{
		Play();
		WeaponLauncher missiles = Find<WeaponLauncher>("MissileLauncher");
		Assert.Equal(8, missiles.Ammo);
		Missile();
		Assert.Equal(50, Find<DamageManager>("turretsmisile").HP);
		Assert.Contains("Label (1708.8,837,192,108) 7", Host.Drawn);
		Do(BulletButton);
		Assert.True(Named("Bullet(Clone)").Single().transform.position.x < -2);
		Do("wait 0.5");
		Do(BulletButton);
		Assert.True(Named("Bullet(Clone)").Single().transform.position.x > 2);
		Do("set MissileLauncher WeaponLauncher.Ammo 0");
		Do("wait 0.5");
		Do(MissileButton);
		Assert.NotNull(GameObject.Find("GMissileBundle"));
		Assert.Null(GameObject.Find("TopBar"));
	}

	// job 11: hits lower the health and its bars, a destroyed enemy pays, the next one hit fires back; the player's helicopter, any of them, dying fails the level
	[Fact]
	public void HitsDamagePayAndDrawFire()
	{
		PlayerPrefs.SetInt("helinum", 3);
		GameObject player = Play();
		Missile();
		Assert.Contains(Host.Drawn, d => d.EndsWith(",14.4,9.7) HealthLeft"));
		Missile();
		Assert.Null(GameObject.Find("turretsmisile"));
		Assert.Equal(100, PlayerPrefs.GetInt("cash"));
		Assert.Equal("100", Text("Cash"));
		int hp = player.GetComponent<DamageManager>().HP;
		Missile();
		Do("wait 1");
		Assert.InRange(Find<WeaponLauncher>("Gun").Ammo, 5, 8);
		Assert.True(player.GetComponent<DamageManager>().HP <= hp - 15);
		Assert.NotEqual("100%", Text("PlayerHealthText"));
		Do("set " + player.name + " DamageManager.HP 275");
		Host.Frame();
		Assert.Equal("Empty", Find<Image>("Pip6").sprite.name);
		Assert.Equal("Full", Find<Image>("Pip5").sprite.name);
		Do("set " + player.name + " DamageManager.HP 1");
		string log = Out(() => Do("wait 3"));
		Assert.False(player);
		Assert.Null(GameObject.Find("FailedDialog"));
		log += Out(() => Do("wait 2"));
		Assert.True(Shown("FailedDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("Exception", log);
	}

	// job 12: pause stops time; every enemy destroyed shows the complete panel with the tally; next loads the next cutscene
	[Fact]
	public void CompletesWithTallyAfterPause()
	{
		Play();
		Do("call GUI pause");
		Do("wait 0.4");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Assert.Empty(Host.Drawn);
		Do("call GUI unpause");
		Assert.Equal(1, Time.timeScale);
		// unpaused before time stopped: time goes on
		Do("call GUI pause");
		Do("wait 0.2");
		Do("call GUI unpause");
		Do("wait 0.4");
		Assert.Equal(1, Time.timeScale);
		for (int i = 0; i < 6; i++)
			Missile();
		Do("wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("TopBar"));
		// each counter climbs 40 a frame: 850 shows as 880
		Assert.Equal("$880", Text("DestructionReward"));
		Assert.Equal("$1000", Text("MissionReward"));
		Assert.Equal("$1880", Text("TotalCash"));
		Do("call GUI next");
		Assert.Equal("GamePlay2nCut", Application.loadedLevelName);
	}

	// job 13: the boost speeds up, its bar follows the time left, and the next boost is taken from "boosts"
	[Fact]
	public void BoostSpeedsUpAndSpendsBoosts()
	{
		PlayerPrefs.SetInt("boosts", 2);
		GameObject player = Play();
		HeliController heli = player.GetComponent<HeliController>();
		Image bar = Find<Image>("BoostBar");
		Do("call Booster BoostStart");
		Do("wait 2.5");
		Assert.True(heli.speedmax > 600);
		Assert.True(player.transform.position.z > 50);
		Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
		// at the end the next boost is taken from "boosts" and starts at once
		Do("wait 3");
		Assert.Equal(1, PlayerPrefs.GetInt("boosts"));
		Assert.InRange(bar.fillAmount, 0.85f, 0.95f);
		Do("call Booster BoostStop");
		Do("wait 2");
		Assert.InRange(heli.speedmax, 60, 70);
	}

	// job 14: the turret turns to the player and fires within its range, the bomber within DistanceAttack
	[Theory]
	[InlineData(100, true)]
	[InlineData(10, false)]
	public void TurretAndBomberFireWithinRange(int range, bool fires)
	{
		Load("GamePlay1n");
		Do("set turretsmisile Turretfire.Range " + range);
		Do("set Bomber AIController.DistanceAttack " + range);
		// no delay: still turning to the player behind it, the turret holds its fire
		Do("set turretsmisile Turretfire.delay 0");
		Do("wait 0.1");
		Assert.Equal(10, Find<WeaponLauncher>("Gun").Ammo);
		Do("wait 3");
		Assert.True(Vector3.Dot(GameObject.Find("turretsmisile").transform.forward, Vector3.back) > 0.9f);
		Assert.Equal(fires, Find<WeaponLauncher>("Gun").Ammo < 10);
		Assert.Equal(fires, Find<WeaponLauncher>("BomberGun").Ammo < 10);
		Assert.Equal(fires, GameObject.FindWithTag("Player").GetComponent<DamageManager>().HP < 500);
	}

	// job 28: rotor speeds vary, guns look at the player, the bomber pauses when kinematic, a particle hit damages and sparks
	[Fact]
	public void SmallBehavioursOfTheMission()
	{
		GameObject player = Play(2);
		float[] speeds = Object.FindObjectsOfType<Animation>().Select(a => a["Rotor"].speed).ToArray();
		Assert.Equal(5, speeds.Length);
		Assert.All(speeds, s => Assert.InRange(s, 0.5f, 1.5f));
		Assert.True(speeds.Distinct().Count() > 1);
		Do("call BulletGun OnParticleCollision turretsmisile");
		Assert.Equal(90, Find<DamageManager>("turretsmisile").HP);
		Do("call BulletGun OnParticleCollision " + player.name);
		Assert.Equal(1, Find<ParticleEmitter>("HitSpark").particleCount);
		Assert.InRange(GameObject.Find("HitSpark").transform.position.z, 27, 29);
		Do("tilt 0.5 0.5 0");
		Do("wait 0.5");
		Transform gun = GameObject.Find("Mi24b").transform.Find("Gun");
		Assert.True(Vector3.Dot(gun.forward, (player.transform.position - gun.position).normalized) > 0.999f);
		Transform bomber = GameObject.Find("Bomber").transform;
		Do("call Bomber off");
		float x = bomber.position.x;
		Do("wait 0.2");
		Assert.Equal(x, bomber.position.x);
		Do("wait 0.3");
		Assert.True(bomber.position.x < x);
		// then on, its speed (2 m/s in the scene) brought down to 1 m/s
		x = bomber.position.x;
		Do("wait 1");
		Assert.InRange(x - bomber.position.x, 0.9f, 1.1f);
	}

	// job 28: Escape goes back to tm; when the fuel time is over scene 0 is loaded; (job 12) replay reloads, Menu leaves
	[Theory]
	[InlineData("key Escape", "tm")]
	[InlineData("set Fuel fuelControler.t1 1", "splash")]
	[InlineData("call GUI replay", "GamePlay1n")]
	[InlineData("call GUI Menu", "MissionsNew")]
	public void BackAndFuelLeaveTheMission(string command, string scene)
	{
		GameObject player = Play();
		Do(command);
		Do("wait 1");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.False(player);
	}

	// job 28 (and 3): the rotor sound plays unless "sound" is 0; the boost sound's volume is "sound" read as a float
	[Theory]
	[InlineData(true, false, 0f)]
	[InlineData(false, true, 0.5f)]
	public void SoundFollowsTheSavedSetting(bool savedInt, bool plays, float volume)
	{
		if (savedInt)
			PlayerPrefs.SetInt("sound", 0);
		else
			PlayerPrefs.SetFloat("sound", 0.5f);
		Load("GamePlay1n");
		Assert.Equal(plays, Find<AudioSource>("RotorSound").isPlaying);
		Assert.Equal(volume, GameObject.Find("Crosshair camera").GetComponent<AudioSource>().volume);
	}
}

public class MissionRuleTests : MissionTest
{
	// cash is paid once by the exact name; a copy's "(Clone)" name pays nothing; every enemy lowers the count left once
	[Theory]
	[InlineData("FighterAI", "FighterAI", 800)]
	[InlineData("Frigate", "Frigate", 500)]
	[InlineData("hoverCraft", "hoverCraft", 250)]
	[InlineData("Russian tank", "Russian tank", 250)]
	[InlineData("Mi24b", "Mi24b(Clone)", 0)]
	public void DestroyedEnemyPaysByName(string enemy, string name, int cash)
	{
		GameObject player = Play(4);
		GameObject e = GameObject.Find(enemy);
		e.name = name;
		e.GetComponent<DamageManager>().ApplyDamage(100, player);
		// a second hit in the same frame finds it dead
		e.GetComponent<DamageManager>().ApplyDamage(10, player);
		Do("wait 0.1");
		Assert.False(e);
		Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
		Assert.Equal(5, MissionCompleteControllernew.Renem);
	}

	// the single gun fires on every new touch, but a held or moved touch only every 0.2 s; a "cub" hit is destroyed
	[Fact]
	public void GunButtonRepeatsHeldTouchesEvery0_2s()
	{
		Play();
		GameObject.Find("turretsmisile").tag = "cub";
		foreach (string phase in new[] { "Began", "Began", "Stationary", "Stationary", "Moved" })
			Do(GunButton + phase);
		Assert.Equal(3, Named("Bullet(Clone)").Length + Named("MiniExplosion(Clone)").Length);
		Do("wait 0.16");
		Do(GunButton + "Moved");
		Assert.Equal(4, Named("Bullet(Clone)").Length + Named("MiniExplosion(Clone)").Length);
		Assert.Null(GameObject.Find("turretsmisile"));
	}

	// one cool-down serves both buttons: bullets wait 0.4 s after any shot, missiles 0.5 s
	[Fact]
	public void FireButtonsShareOneCoolDown()
	{
		Play();
		Do(MissileButton);
		Do(BulletButton);
		Assert.Empty(Named("Bullet(Clone)"));
		Do("wait 0.4");
		Do(BulletButton);
		Assert.Single(Named("Bullet(Clone)"));
		Do(MissileButton);
		Assert.Equal(7, Find<WeaponLauncher>("MissileLauncher").Ammo);
	}

	// stored missiles are spent first and never below 0; closing the bundle sets the missiles to the stored count
	[Fact]
	public void StoredMissilesSpentAndBundleRefills()
	{
		PlayerPrefs.SetInt("guidedmissile", 1);
		Play();
		WeaponLauncher missiles = Find<WeaponLauncher>("MissileLauncher");
		Assert.Equal(9, missiles.Ammo);
		Missile();
		Missile();
		Assert.Equal(0, PlayerPrefs.GetInt("guidedmissile"));
		Assert.Equal(7, missiles.Ammo);
		missiles.Ammo = 0;
		Missile();
		Do("call GUI pause");
		Assert.Null(GameObject.Find("PauseMenu"));
		PlayerPrefs.SetInt("guidedmissile", 5);
		Do("call GUI closeGMissileBundle");
		Assert.Equal(5, missiles.Ammo);
		Assert.Null(GameObject.Find("GMissileBundle"));
		Assert.NotNull(GameObject.Find("TopBar"));
	}

	// with no stored boosts the one boost is used up; the bundle pauses, and after a purchase each boost lasts 5 s
	[Fact]
	public void LastBoostSpentThenBundleRefills()
	{
		Play();
		Image bar = Find<Image>("BoostBar");
		Do("call Booster BoostStart");
		Do("wait 5.5");
		Assert.Equal(0, bar.fillAmount);
		Assert.Equal(0, Find<Booster>("Booster").BoosterCount);
		Do("call Booster showBoosterBundle");
		Assert.Equal(0, Time.timeScale);
		PlayerPrefs.SetInt("boosts", 3);
		Do("call Booster HideBoosterBundle");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, bar.fillAmount);
		Assert.Equal(3, Find<Booster>("Booster").BoosterCount);
		Do("call Booster BoostStop");
	}

	// hiding the complete panel resets its counters, so showing it again tallies from zero
	[Fact]
	public void TallyReplaysWhenShownAgain()
	{
		Play();
		for (int i = 0; i < 6; i++)
			Missile();
		Do("wait 2");
		GameObject panel = GameObject.Find("MissionComplete");
		panel.SetActive(false);
		panel.SetActive(true);
		Host.Frame();
		Assert.Equal("$40", Text("TotalCash"));
	}
}
