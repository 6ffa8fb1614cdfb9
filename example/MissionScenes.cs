/*
 * Builds each helicopter mission scene from code. Mission creates inactive templates for bullets,
 * five player helicopters through MissionHeli, a row of enemies whose count grows with the mission
 * number, a passing bomber, the GUI with its health pips and dialogs, and the level control
 * objects. The mission number n sets the enemy count, the reward and the guided missile count.
 * Templates and helicopters are created before the objects that reference them, and the enemies
 * and the bomber share one rotor clip through AnimationSpeedVariation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The helicopter missions: one builder for GamePlay1n to GamePlay4n; each mission adds an enemy, missiles and reward.
public static partial class Scenes
{
	/// <summary>
	/// Enemy names in placement order. Mission n uses the first n + 2, so mission 1 builds three
	/// and mission 4 builds all six.
	/// </summary>
	static readonly string[] missionEnemies = { "turretsmisile", "Mi24b", "hoverCraft", "Russian tank", "Frigate", "FighterAI" };

	static void RegisterMissions()
	{
		for (int n = 1; n <= 4; n++) {
			// Copied per iteration because every lambda made in a for loop shares the loop's
			// variable; without the copy every builder would run Mission(5) and index past the six
			// enemy names. GamePlay1n gets index 17 and GamePlay4n index 20.
			int mission = n;
			Host.AddScene(16 + mission, "GamePlay" + mission + "n", () => Mission(mission));
		}
	}

	// the player's helicopters ahead of a line of enemies (a turret first), a bomber passing by, the HUD and the level's dialogs
	static void Mission(int n)
	{
		Ads();
		// Instantiate's templates: active themselves under an inactive holder, so only their copies run
		GameObject prefabs = Panel("Prefabs", null, false);
		// The bullet and its mini explosion sit under the inactive Prefabs holder; the bullet gets
		// a rigidbody and a sphere collider of radius 0.2.
		Bullet bullet = Obj<Bullet>("Bullet", prefabs);
		bullet.miniExplosion = Obj("MiniExplosion", prefabs);
		bullet.gameObject.AddComponent<Rigidbody>();
		bullet.gameObject.AddComponent<SphereCollider>().radius = 0.2f;
		// The hit spark is created at the root, not under Prefabs, with emission switched off.
		GameObject spark = Obj("HitSpark");
		spark.AddComponent<EllipsoidParticleEmitter>().emit = false;

		CurrentHeliActivation helis = Obj<CurrentHeliActivation>("Helicopters");
		// All five helicopters share the same bullet template and hit spark.
		helis.Cobra = MissionHeli("Cobra", helis.gameObject, bullet.gameObject, spark);
		helis.ATAK129 = MissionHeli("ATAK129", helis.gameObject, bullet.gameObject, spark);
		helis.Mi17 = MissionHeli("Mi17", helis.gameObject, bullet.gameObject, spark);
		helis.Appache = MissionHeli("Appache", helis.gameObject, bullet.gameObject, spark);
		helis.Havoc = MissionHeli("Havoc", helis.gameObject, bullet.gameObject, spark);
		GameObject crosshairCam = Obj<Camera>("Crosshair camera").gameObject;
		crosshairCam.AddComponent<AudioSource>();
		crosshairCam.AddComponent<SoundController1>();
		Obj<AudioSource>("Music").gameObject.AddComponent<PlaySound>();
		Obj<AudioSource>("RotorSound").gameObject.AddComponent<soundController>();

		GameObject gameplay = Obj("Gameplay");
		AnimationSpeedVariation rotors = gameplay.AddComponent<AnimationSpeedVariation>();
		rotors.animationClip = new AnimationClip { name = "Rotor" };
		rotors.minSpeed = 0.5f;
		rotors.maxSpeed = 1.5f;
		List<Animation> anims = new List<Animation>();
		for (int i = 0; i < n + 2; i++) {
			// Enemy i stands on the centre line at z = 30 + 15i, tagged Enemy: 30, 45, 60 and so
			// on, so in mission 4 the last one stands at z = 105.
			GameObject e = Obj(missionEnemies[i], gameplay, "Enemy");
			e.transform.position = new Vector3(0, 0, 30 + 15 * i);
			e.AddComponent<SphereCollider>().radius = 2.5f;
			HealthBar bar = e.AddComponent<HealthBar>();
			bar.Itself = e.AddComponent<MeshRenderer>();
			bar.HealthTex = new Texture { name = "HealthLeft" };
			bar.HealthTex1 = new Texture { name = "HealthFrame" };
			e.AddComponent<DamageManager>().HitSound = new[] { new AudioClip { name = "hit" } };
			e.AddComponent<FlightOnDead>();
			WeaponLauncher gun = Obj<WeaponLauncher>("Gun", e);
			gun.Damage = 5;
			gun.Owner = e;
			// The first enemy, the turret, gets Turretfire aimed at the Player tag with range 100
			// and delay 2; the other enemies' guns get LookAtTargetSimple instead.
			if (i == 0) {
				Turretfire t = e.AddComponent<Turretfire>();
				t.weapon = gun;
				t.TargetTag = "Player";
				t.Range = 100;
				t.delay = 2;
			} else
				gun.gameObject.AddComponent<LookAtTargetSimple>();
			anims.Add(e.AddComponent<Animation>());
		}
		GameObject bomber = Obj("Bomber", gameplay);
		bomber.transform.position = new Vector3(40, 20, 60);
		// The bomber starts at (40, 20, 60) moving 2 units per second toward negative x.
		bomber.AddComponent<Rigidbody>().velocity = new Vector3(-2, 0, 0);
		bomber.AddComponent<velocityMinimizer>();
		bomber.AddComponent<AIController>().DistanceAttack = 100;
		WeaponLauncher bomb = Obj<WeaponLauncher>("BomberGun", bomber);
		bomb.Damage = 2;
		bomb.FireRate = 1;
		bomb.Owner = bomber;
		anims.Add(bomber.AddComponent<Animation>());
		// Every enemy's Animation and the bomber's receive the shared Rotor clip, and
		// AnimationSpeedVariation is given all of them.
		foreach (Animation a in anims)
			a.AddClip(rotors.animationClip, "Rotor");
		rotors.animationObjs = anims.ToArray();

		GameObject gui = Obj("GUI");
		gui1 g = gui.AddComponent<gui1>();
		gui.AddComponent<AmmoUsedCost>();
		// The reward grows with the mission: 1000 for mission 1 and 4000 for mission 4.
		gui.AddComponent<MissionCompleteControllernew>().missionReward = 1000 * n;
		HealthController hc = gui.AddComponent<HealthController>();
		gui.AddComponent<back>();
		// Guided missiles number 2n + 6: 8 in mission 1 and 14 in mission 4.
		g.guidedMissileNum = 2 * n + 6;
		g.TopBar = Panel("TopBar", gui, true);
		g.PlayerHealth = Obj<Image>("PlayerHealth", g.TopBar);
		g.PlayerHealthTex = Label("PlayerHealthText", g.TopBar);
		hc.dollars = Label("Cash", g.TopBar);
		hc.CalliberateButton = Obj<Button>("CalliberateButton", g.TopBar).gameObject;
		hc.Empty = new Sprite { name = "Empty" };
		Sprite full = new Sprite { name = "Full" };
		// Ten pips, all starting full, are stored by reflection into HealthController fields named
		// I1 to I10. GetField(string) finds only public fields and returns null for a missing
		// name, so each field must exist and be public, or the SetValue call throws.
		for (int i = 1; i <= 10; i++) {
			Image pip = Obj<Image>("Pip" + i, g.TopBar);
			pip.sprite = full;
			typeof(HealthController).GetField("I" + i).SetValue(hc, pip);
		}
		g.PauseMenu = MissionDialog("PauseMenu", gui);
		g.MF = MissionDialog("MissionFailed", gui);
		g.GMissileBundle = MissionDialog("GMissileBundle", gui);
		g.BoostBundle = MissionDialog("BoostBundle", gui);
		g.MC = MissionDialog("MissionComplete", gui);
		Stats stats = g.MC.AddComponent<Stats>();
		stats.MissionRewardText = Label("MissionReward", g.MC);
		stats.DestructionReward = Label("DestructionReward", g.MC);
		stats.AmmoUsed = Label("AmmoUsed", g.MC);
		stats.TotalCashText = Label("TotalCash", g.MC);
		Booster boost = Obj<Booster>("Booster", gui);
		boost.BoostTime = 5;
		boost.BoosterCount = 1;
		boost.BoosterImage = Obj<Image>("BoostBar", g.TopBar);
		boost.BoosterBundle = g.BoostBundle;
		boost.topBar = g.TopBar;

		LevelControl lc = Obj<LevelControl>("LevelControl");
		// The control starts in the Playing state with the play and joystick panels visible and
		// every dialog hidden.
		lc.gameStatus = GameStatus.Playing;
		lc.playDialog = Panel("PlayDialog", lc.gameObject, true);
		lc.joystick = Panel("Joystick", lc.gameObject, true);
		lc.pauseDialog = MissionDialog("PauseDialog", lc.gameObject);
		lc.clearDialog = MissionDialog("ClearDialog", lc.gameObject);
		lc.failedDialog = MissionDialog("FailedDialog", lc.gameObject);
		lc.CoinsDialog = MissionDialog("CoinsDialog", lc.gameObject);
		lc.HealthRecoveryDialog = MissionDialog("HealthRecoveryDialog", lc.gameObject);
		GameScores scores = Obj<GameScores>("GameScores");
		scores.clearTimeText = Label("ClearTime", lc.clearDialog);
		scores.failedTimeText = Label("FailedTime", lc.failedDialog);
		Obj<AudioSource>("GHQCommunication").gameObject.AddComponent<GHQCommunication>();
		// Given the gameplay root and the Cobra helicopter.
		GameplaySwithcOfff off = Obj<GameplaySwithcOfff>("GameplaySwithcOfff");
		off.gameplay = gameplay;
		off.CobraHeli = helis.Cobra;
		Obj<fuelControler>("Fuel").t1 = 300;
	}

	// an inactive dialog with its backdrop
	static GameObject MissionDialog(string name, GameObject parent)
	{
		// Panel with false gives a hidden dialog, and the Image is its backdrop.
		GameObject d = Panel(name, parent, false);
		d.AddComponent<Image>();
		return d;
	}

	// one of the five helicopters, inactive until CurrentHeliActivation picks it: the missile launcher, the two fire
	// controllers aiming at the crosshair ahead, the speed lines and the main camera
	static GameObject MissionHeli(string name, GameObject parent, GameObject bullet, GameObject spark)
	{
		// Tagged Player, with HP 500 and an empty hit sound array.
		GameObject h = Obj(name, parent, "Player");
		h.AddComponent<HeliController>();
		h.AddComponent<SphereCollider>().radius = 2;
		DamageManager dm = h.AddComponent<DamageManager>();
		dm.HP = 500;
		dm.HitSound = new AudioClip[0];
		Obj<EllipsoidParticleEmitter>("NatureLines", h);
		WeaponLauncher missile = Obj<WeaponLauncher>("MissileLauncher", h);
		missile.transform.localPosition = new Vector3(0, 0, 3);
		// The missile launcher sits 3 ahead and starts with no ammo; each missile does 50 damage.
		missile.Ammo = 0;
		missile.Damage = 50;
		missile.Owner = h;
		// The crosshair sits 15 ahead of the helicopter and is turned 180 degrees about y; both
		// fire controllers are given it.
		Transform crosshair = Obj<MeshRenderer>("Crosshair", h, "Crosshair").transform;
		crosshair.localPosition = new Vector3(0, 0, 15);
		crosshair.localRotation = Quaternion.Euler(0, 180, 0);
		FireControllerASM asm = Obj<FireControllerASM>("FireController", h);
		asm.gameObject.AddComponent<AudioSource>();
		asm.mesileLauncher = missile;
		asm.Crosshair = crosshair;
		asm.bullet = bullet;
		asm.FireForce = 200;
		asm.Fire = new Texture { name = "Fire" };
		asm.FireRocket = new Texture { name = "FireRocket" };
		asm.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
		// The launch points sit 2.5 to each side, 0.5 down and 1 ahead of the fire controller.
		asm.Leftlauncher = Obj("Leftlauncher", asm.gameObject).transform;
		asm.Leftlauncher.localPosition = new Vector3(-2.5f, -0.5f, 1);
		asm.Rightlauncher = Obj("Rightlauncher", asm.gameObject).transform;
		asm.Rightlauncher.localPosition = new Vector3(2.5f, -0.5f, 1);
		FireControllerBullet gun = Obj<FireControllerBullet>("BulletGun", h);
		gun.transform.localPosition = new Vector3(0, -1.5f, 2.5f);
		gun.gameObject.AddComponent<AudioSource>();
		gun.gameObject.AddComponent<ParticleCollision>().hitSpark = spark;
		gun.Crosshair = crosshair;
		gun.bullet = bullet;
		gun.FireForce = 200;
		gun.Fire = new Texture { name = "FireBullet" };
		// The camera rides 4 above and 8 behind the helicopter.
		GameObject cam = Obj<Camera>("MainCamera", h, "MainCamera").gameObject;
		cam.transform.localPosition = new Vector3(0, 4, -8);
		cam.AddComponent<CamController>();
		cam.AddComponent<MotionBlur>();
		cam.AddComponent<shakerJS>();
		// Left inactive; the caller stores it in CurrentHeliActivation.
		h.SetActive(false);
		return h;
	}
}
