/*
 * Loads each cutscene scene and advances frames, then checks at chosen moments which camera
 * scripts are on, what they follow, which objects exist and how much briefing text has been typed.
 * The rule tests count time from the end of the scene's load, so each time given is an offset from
 * that point.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 15 and 16: the cutscene switches its camera at its times; the briefing is typed letter by letter.
public class CutsceneJobTests : HostTest
{
	[Fact]
	public void FirstCutsceneTurnsTheCameraThenFollowsThePlayerAndClearsTheTargets()
	{
		Load("GamePlay1nCut");
		// The turning script runs until about 18 s and is off by 18.1 s.
		Do("wait 17.9");
		Assert.True(Find<camRot>("Camera").enabled);
		Do("wait 0.2");
		Assert.False(Find<camRot>("Camera").enabled);
		// Right after the turn nothing is followed yet and the targets still exist; 2 s later the
		// camera follows Cobra and both targets are gone.
		Assert.Null(Find<SmoothFollow>("Camera").target);
		Assert.NotNull(GameObject.Find("Target1"));
		Do("wait 2");
		Assert.Equal("Cobra", Find<SmoothFollow>("Camera").target.name);
		Assert.Null(GameObject.Find("Target1"));
		Assert.Null(GameObject.Find("Target2"));
	}

	[Fact]
	public void BriefingIsTypedOneLetterAtATime()
	{
		Load("GamePlay2nCut");
		Text text = Find<Text>("Message");
		string last = "";
		for (int i = 0; i < 110; i++) {
			Host.Frame();
			// Each frame may add at most one letter and never changes what was already typed.
			Assert.StartsWith(last, text.text);
			Assert.InRange(text.text.Length - last.Length, 0, 1);
			last = text.text;
		}
		// each letter waits letterPause (0.2 s) and a frame
		Assert.InRange(last.Length, 9, 11);
		// The argument order checks that the briefing begins with the typed part.
		Assert.StartsWith(last, "enemy is entered in our base");
		Do("wait 30");
		// After 30 s more the whole message has been typed.
		Assert.Equal(Find<TypeWriter>("TypeWriter").message, text.text);
		Assert.EndsWith("from their attack.", text.text);
	}
}

// The cutscenes' timings and the briefing chosen by the scene's name.
public class CutsceneRuleTests : HostTest
{
	float start;

	void Begin(string scene)
	{
		Load(scene);
		// Load has already run one frame, so times count from after it.
		start = Time.time;
	}

	// runs frames until t seconds after the scene's load
	void At(float t)
	{
		// At can overshoot by up to a frame and never goes back, so calls must use rising times.
		while (Time.time - start < t)
			Host.Frame();
	}

	[Theory]
	[InlineData("GamePlay1nCut", "Enemy helicopters are")]
	[InlineData("GamePlay2nCut", "enemy is entered in")]
	[InlineData("GamePlay3nCut", "We have some intruder")]
	[InlineData("GamePlay4nCut", "Eliminate enemy suppl")]
	[InlineData("GamePlay5nCut", "Your Primary Target i")]
	public void EachSceneTypesItsOwnBriefing(string scene, string opening)
	{
		Begin(scene);
		At(5);
		Assert.StartsWith(opening, Find<Text>("Message").text);
	}

	[Fact]
	public void BomberAppearsAt7WithShortRangeWidenedAt12AndCameraCutsToPlayerAt22()
	{
		Begin("GamePlay2nCut");
		// Until 7 s the camera looks at a point and no bomber exists.
		At(6.9f);
		Assert.True(Find<SmoothLookAt>("Camera").enabled);
		Assert.Null(GameObject.Find("BomberHeli"));
		// At 7 s the intruder is gone and the camera follows the bomber, whose attack range is 10.
		At(7.1f);
		Assert.False(Find<SmoothLookAt>("Camera").enabled);
		Assert.Null(GameObject.Find("Intruder"));
		AIController bomber = Find<AIController>("BomberHeli");
		Assert.Equal(bomber.transform, Find<SmoothFollow>("Camera").target);
		Assert.Equal(10, bomber.DistanceAttack);
		WeaponLauncher gun = Find<WeaponLauncher>("Launcher");
		At(11.9f);
		Assert.Equal(10, gun.Ammo);
		// At 12 s the range widens to 1000 and the launcher starts firing, and the escort appears.
		At(12.1f);
		Assert.Equal(1000, bomber.DistanceAttack);
		Assert.True(gun.Ammo < 10);
		Assert.NotNull(GameObject.Find("Escort"));
		// At 22 s a second follow script takes the camera to Cobra and the escort is removed.
		At(22.1f);
		Assert.False(Find<SmoothFollow>("Camera").enabled);
		Assert.Equal("Cobra", Find<SmoothFollow1>("Camera").target.name);
		Assert.Null(GameObject.Find("Escort"));
	}

	[Fact]
	public void EnemiesAppearAt12HeliGoesAt27AndCameraPullsBackFrom28To34()
	{
		Begin("GamePlay3nCut");
		At(11.9f);
		Assert.Null(GameObject.Find("EnemyHeli"));
		At(12.1f);
		Assert.Equal("EnemyHeli", Find<SmoothFollow1>("Camera").target.name);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("EnemyTank").Length);
		At(20);
		// At 20 s the helicopter is between 0 and 20 units ahead of the camera along z.
		Assert.InRange(GameObject.Find("EnemyHeli").transform.position.z - GameObject.Find("Camera").transform.position.z, 0, 20);
		At(27.1f);
		Assert.Null(GameObject.Find("EnemyHeli"));
		Assert.Equal("CamHelper", Find<SmoothFollow>("Camera").target.name);
		// From 28 s the camera follows nothing and moves 290 to 305 units by 34 s, then stays
		// still.
		At(28.1f);
		Assert.Null(Find<SmoothFollow>("Camera").target);
		Transform cam = GameObject.Find("Camera").transform;
		Vector3 from = cam.position;
		At(34.1f);
		Assert.InRange(Vector3.Distance(from, cam.position), 290, 305);
		from = cam.position;
		At(36);
		Assert.Equal(from, cam.position);
	}

	// the camera seen at each time, "+" while the fade plays, "F" while the fighters fly
	[Theory]
	[InlineData("GamePlay4nCut", "10.9 11.1 12.1 14.9 15.1 16.1 21.9 22.1 23.1",
		"Cam1 Cam2+ Cam2 Cam2 Cam3+ Cam3 Cam3 Cam4+ Cam4")]
	[InlineData("GamePlay5nCut", "0.5 1.1 9.9 10.1 11.1 14.9 15.1 16.1 24.9 25.1 26.1",
		"Cam1+F Cam1F Cam1F Cam2+F Cam2F Cam2F Cam3+F Cam3F Cam3F Cam4+ Cam4")]
	public void CamerasCutUnderAOneSecondFade(string scene, string times, string seen)
	{
		Begin(scene);
		FadeInOut_new fade = Find<FadeInOut_new>("Plan");
		string State(float t)
		{
			At(t);
			// A null from GameObject.Find converts to false, so "F" needs both fighters.
			return Camera.main.name + (fade.enabled ? "+" : "") + (GameObject.Find("Fighter") && GameObject.Find("Fighter1") ? "F" : "");
		}
		// Invariant parsing reads "10.9" the same on any locale. Each row's cut shows the new
		// camera with "+" just after it and without it a second later.
		Assert.Equal(seen, string.Join(" ", times.Split(' ').Select(t => State(float.Parse(t, System.Globalization.CultureInfo.InvariantCulture)))));
	}
}
