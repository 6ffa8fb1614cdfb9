/*
 * Drives the commando levels frame by frame. CommandoTest adds lookups by name, an enemy's marker
 * sprite, a check of the host's recorded draws for the pick button and a bounded frame loop, on
 * top of LevelTest's Play and Walk. CommandoJobTests follows whole play paths, while
 * CommandoRuleTests pins single rules by placing objects and setting flags directly. After each
 * change the tests run frames so the game's scripts react before anything is asserted.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Enemies, touch controls and pickups, climbing, map and markers in the example's commando levels.
public abstract class CommandoTest : LevelTest
{
	/// <summary>
	/// Go finds inactive objects too, so this works for hidden enemies.
	/// </summary>
	protected static Transform T(string name)
	{
		return Go(name).transform;
	}

	/// <summary>
	/// This is true when any recorded draw starts with a button at exactly this rectangle, so
	/// moving or resizing the pick button turns it false.
	/// </summary>
	protected static bool PickButtonDrawn { get { return Host.Drawn.Any(d => d.StartsWith("Button (1056,540,384,162)")); } }

	protected static bool Marker(string enemy)
	{
		// The marker is the enemy's child named Marker. Transform.Find gives null without one, and
		// GetComponent then throws.
		return T(enemy).Find("Marker").GetComponent<SpriteRenderer>().enabled;
	}

	protected static bool RunUntil(Func<bool> done, float seconds)
	{
		// This steps Host.frameTime per frame for at most seconds, stopping early once done. It
		// checks done once more, so a success on the last frame still counts.
		for (float t = 0; t < seconds && !done(); t += Host.frameTime)
			Host.Frame();
		return done();
	}
}

public class CommandoJobTests : CommandoTest
{
	[Fact]
	public void EnemiesShowNearRespawnWhenFarTakeCoverAndPatrol()
	{
		Play(4);
		Assert.True(Shown("Enemy1"));
		Assert.False(Shown("Enemy3"));
		// Soldier3's enemy is far from the player, so a single frame respawns it and clears
		// goneOffline.
		Do("set Soldier3 EnemyAI.goneOffline true");
		Host.Frame();
		Assert.False(Go("Soldier3").GetComponent<EnemyAI>().goneOffline);
		// A request at 12,0,20 takes Cover1, and only its LookAtTarget turns on.
		Do("call CoverPoints GetClosestCoverPoint 12,0,20");
		Host.Run(0.1f);
		Assert.True(Go("Cover1").GetComponent<LookAtTarget>().enabled);
		Assert.False(Go("Cover2").GetComponent<LookAtTarget>().enabled);
		Walk(11);
		Assert.True(Shown("Enemy3"));
		// The enabled LookAtTarget keeps Cover1 turned so its back faces the player, within 1
		// degree.
		Assert.True(Vector3.Angle(-T("Cover1").forward, T("Player").position - T("Cover1").position) < 1);
		Assert.InRange(T("Enemy2").position.z, 50, 59);
	}

	[Fact]
	public void TheStickWalksToTheKnifeWhosePickButtonsShowAndATouchOnItsIconPicksIt()
	{
		Play(2);
		// The pick icon's child stays inactive until the player is near the knife.
		Transform icon = T("KnifeIcon").GetChild(0);
		Assert.False(icon.gameObject.activeSelf);
		// Half a second on the stick plus 0.4 s leaves the player about 2 units forward, near the
		// knife.
		Walk(0.5f);
		Host.Run(0.4f);
		Assert.InRange(T("Player").position.z, 1.9f, 2.1f);
		Assert.True(icon.gameObject.activeSelf);
		Assert.True(PickButtonDrawn);
		Assert.True(Shown("TapToPick"));
		// A touch at 300,300, away from the icon, leaves the knife's pickup in place.
		Do("touch 300 300 Began");
		Host.Frame();
		Assert.True(Shown("KnifePickup"));
		// The touch goes where the main camera draws the icon; its coordinates are truncated to
		// whole pixels.
		Vector3 at = Camera.main.WorldToScreenPoint(icon.position);
		Do("touch " + (int)at.x + " " + (int)at.y + " Began");
		Host.Frame();
		Assert.True(Go("Knife").GetComponent<WeaponBehavior>().haveWeapon);
		Assert.False(Shown("KnifePickup"));
	}

	[Fact]
	public void TheClimbButtonShowsAtTheLadderAndTheClimbEndsAtTheTop()
	{
		Play(2);
		Walk(3.4f);
		Host.Run(0.4f);
		Assert.True(Shown("ClimbButton"));
		// Climb turns on the ladder camera with its "up" bool. DoneClimbingUp then sets the player
		// on the top point and turns that camera off.
		Do("call ClimbButton Climb");
		Assert.True(Go("LadderCamera").GetComponent<Camera>().enabled);
		Assert.True(Go("LadderCamera").GetComponent<Animator>().GetBool("up"));
		Do("call LadderCamera DoneClimbingUp");
		Assert.Equal(T("LadderTopPoint").position, T("Player").position);
		Assert.False(Go("LadderCamera").GetComponent<Camera>().enabled);
	}

	[Fact]
	public void TheMapShowsEveryMarkerAndThePlayerMarkerFollowsThePlayer()
	{
		Play(2);
		// Before the map opens, Enemy1's marker is off.
		Assert.False(Marker("Enemy1"));
		Do("call LevelControl MapButton_Click true");
		Host.Frame();
		Assert.True(Shown("Map"));
		Assert.True(InputControl.instance.lockControls);
		Assert.True(Marker("Enemy1") && Marker("Enemy3") && Go("Beacon").GetComponent<ParticleRenderer>().enabled);
		Do("key Escape");
		Host.Frame();
		Assert.False(Shown("Map"));
		Assert.False(Shown("Enemy3"));
		Assert.False(Marker("Enemy1"));
		Walk(1);
		Assert.True(Marker("Enemy1"));
		Host.Frame();
		// The map's vertical axis mirrors the world's z: the marker's y is minus the player's z,
		// to 3 decimals.
		Assert.Equal(-T("Player").position.z, T("PlayerMarker").position.y, 3);
		T("Player").position = new Vector3(3, 7, 5);
		Host.Frame();
		// Worked: a player at 3,7,5 gives a marker at 3,-5,0. x is kept, y becomes -z, and the
		// height 7 is dropped.
		Assert.Equal(new Vector3(3, -5, 0), T("PlayerMarker").position);
	}
}

public class CommandoRuleTests : CommandoTest
{
	/// <summary>
	/// Rows: a hidden enemy at 59.9 turns on, and a shown one at 60.1 turns off. One shown at
	/// exactly 60 stays on. At 100 it turns on while the map is up, and an offline one shown at 100
	/// stays shown.
	/// </summary>
	[Theory]
	[InlineData(59.9f, false, false, false, true)]
	[InlineData(60.1f, false, false, true, false)]
	[InlineData(60f, false, false, true, true)]
	[InlineData(100f, true, false, false, true)]
	[InlineData(100f, false, true, true, true)]
	public void EnemiesShowWithinTheVisibleDistanceOrWhileTheMapShows(float distance, bool map, bool offline, bool before, bool after)
	{
		Play(2);
		GameObject enemy = Go("Enemy3");
		enemy.transform.position = new Vector3(0, 0, distance);
		enemy.SetActive(before);
		Go("Soldier3").GetComponent<EnemyAI>().goneOffline = offline;
		IndicatorDistance.isShowingMap = map;
		Find<EnemiesController>("EnemiesController").SetVisibleEnemies();
		Assert.Equal(after, enemy.activeSelf);
	}

	/// <summary>
	/// An offline enemy at 81 is respawned and its flag cleared. At 79 it stays hidden and offline.
	/// One that is not offline is left alone even at 100.
	/// </summary>
	[Theory]
	[InlineData(true, 81f, true)]
	[InlineData(true, 79f, false)]
	[InlineData(false, 100f, false)]
	public void EnemiesRespawnOnlyWhenGoneOfflineAndFar(bool offline, float distance, bool respawned)
	{
		Play(2);
		GameObject enemy = Go("Enemy3");
		enemy.transform.position = new Vector3(0, 0, distance);
		enemy.SetActive(false);
		EnemyAI ai = Go("Soldier3").GetComponent<EnemyAI>();
		ai.goneOffline = offline;
		Find<EnemiesController>("EnemiesController").RespawnEnemies();
		Assert.Equal(respawned, enemy.activeSelf);
		Assert.Equal(offline && !respawned, ai.goneOffline);
	}

	/// <summary>
	/// The first request near Cover2 takes it, the next takes Cover1 and the third gets null. That
	/// third request keeps waiting, so freeing Cover2 lets it take it within 0.1 s.
	/// </summary>
	[Fact]
	public void EachRequestTakesTheNearestFreeCoverPointAndWaitsWhenAllAreTaken()
	{
		Play(2);
		EnemiesCoverPointsManager m = EnemiesCoverPointsManager.instance;
		Vector3 nearCover2 = new Vector3(-10, 0, 52);
		m.StartCoroutine(m.GetClosestCoverPoint(nearCover2));
		Host.Run(0.1f);
		Assert.Same(m.allPoints[1], m.selectedPoint);
		Assert.False(m.allPoints[0].occupied);
		m.StartCoroutine(m.GetClosestCoverPoint(nearCover2));
		Host.Run(0.1f);
		Assert.Same(m.allPoints[0], m.selectedPoint);
		m.StartCoroutine(m.GetClosestCoverPoint(nearCover2));
		Host.Run(0.1f);
		Assert.Null(m.selectedPoint);
		m.allPoints[1].occupied = false;
		Host.Run(0.1f);
		Assert.Same(m.allPoints[1], m.selectedPoint);
	}

	/// <summary>
	/// With walk speed 50 the patrol leaves z 45 for beyond 59 within 3 s. It is still there 0.9 s
	/// later, then returns below 46 within 4 s.
	/// </summary>
	[Fact]
	public void APatrolGoesToItsNextPointThenWrapsToTheFirst()
	{
		Play(2);
		T("Player").position = new Vector3(-5, 0, 40);
		Go("Enemy2").GetComponent<PatrolBehavior>().patrolWalkSpeed = 50;
		Transform e = T("Enemy2");
		Assert.Equal(45, e.position.z, 3);
		Assert.True(RunUntil(() => e.position.z > 59, 3));
		Host.Run(0.9f);
		Assert.True(e.position.z > 59);
		Assert.True(RunUntil(() => e.position.z < 46, 4));
	}

	/// <summary>
	/// The pick button hides while Escape pauses and comes back only near the kit. Once the player
	/// walks back out of range, a touch at the icon's place does not take the kit.
	/// </summary>
	[Fact]
	public void ThePickButtonShowsOnlyNearAPickupAndWhilePlaying()
	{
		Play(5);
		Assert.False(PickButtonDrawn);
		Walk(1.5f);
		Host.Frame();
		Assert.True(PickButtonDrawn);
		Do("key Escape");
		Assert.False(PickButtonDrawn);
		Do("key Escape");
		Host.SetAxis("Vertical", -1);
		Host.Run(1.5f);
		Host.SetAxis("Vertical", 0);
		Assert.False(PickButtonDrawn);
		Assert.False(T("BombKitIcon").GetChild(0).gameObject.activeSelf);
		Do("touch 1200 460 Began");
		Host.Frame();
		Assert.True(Shown("BombKit"));
	}

	/// <summary>
	/// Rows: level 1 turns -0.9 into 0, level 2 flips 0.5 to -0.5, and level 7 passes 0.5 through.
	/// </summary>
	[Theory]
	[InlineData(1, -0.9f, 0f)]
	[InlineData(2, 0.5f, -0.5f)]
	[InlineData(7, 0.5f, 0.5f)]
	public void SticksTruncateOrFlipTheHorizontalAxisByLevel(int level, float axis, float moveX)
	{
		Play(level);
		Host.SetAxis("Horizontal", axis);
		Host.Frame();
		Assert.Equal(moveX, InputControl.instance.moveX);
	}

	// Level1's stick: only a finger that began on it drives it, dragged past its edge a full step
	[Fact]
	public void TheOlderStickGivesAFullStepPastItsEdge()
	{
		Play(1);
		// the stick reads the Joystick's position of the frame before
		foreach (string began in new[] { "600 300", "200 200" }) {
			Do("touch " + began + " Began");
			Do("touch 200 450 Moved");
			Do("touch 200 450 Moved");
			// Only the finger that began at 200,200 counts. Dragged 250 pixels straight up, it
			// gives moveY 1; the one from 600,300 gives 0.
			Assert.Equal(began == "200 200" ? 1 : 0, InputControl.instance.moveY);
		}
	}

	[Fact]
	public void ClimbingDownFromTheTopEndsAtTheBottomAndLeavingHidesTheButton()
	{
		Play(2);
		// Standing on the top point makes the climb go down.
		T("Player").position = T("LadderTopPoint").position;
		Host.Run(0.4f);
		Assert.True(Shown("ClimbButton"));
		Do("call ClimbButton Climb");
		Assert.True(Go("LadderCamera").GetComponent<Animator>().GetBool("down"));
		Do("call LadderCamera DoneClimbingDown");
		Assert.Equal(T("LadderBottomPoint").position, T("Player").position);
		Host.Run(0.4f);
		Assert.False(Shown("ClimbButton"));
	}

	[Fact]
	public void StairsPushThePlayerThroughLookingUpAndGiveBackThePitch()
	{
		Play(2);
		SmoothMouseLook look = Find<SmoothMouseLook>("CameraHolder");
		look.rotationY = 10;
		Walk(5.2f);
		// Stepping onto the stairs sets the pitch to 85 whatever it was.
		Assert.Equal(85, look.rotationY);
		Host.Run(1);
		Assert.InRange(T("Player").position.z, 23.9f, 24.5f);
		// After a second the stairs have pushed the player to about z 24 and the earlier pitch of
		// 10 is back.
		Assert.Equal(10, look.rotationY);
	}

	// a crate leaving the ladder's or the stairs' trigger does not forget the player there
	[Fact]
	public void OnlyThePlayerLeavingTheLadderOrTheStairsCounts()
	{
		Play(2);
		// The kinematic body and sphere collider let the crate enter and leave triggers like the
		// player.
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<SphereCollider>();
		crate.AddComponent<Rigidbody>().isKinematic = true;
		crate.transform.position = T("LadderBottom").position;
		Host.Frame();
		Walk(3.4f);
		Host.Run(0.4f);
		// Moving the crate away from the ladder must not cancel the player's place there, so the
		// climb below still works.
		crate.transform.position = T("Stairs").position;
		Host.Frame();
		Do("call ClimbButton Climb");
		Assert.True(Go("LadderCamera").GetComponent<Camera>().enabled);
		Do("call LadderCamera DoneClimbingUp");
		T("Player").position = Vector3.zero;
		SmoothMouseLook look = Find<SmoothMouseLook>("CameraHolder");
		look.rotationY = 10;
		Walk(5.2f);
		Assert.Equal(85, look.rotationY);
		// The crate leaving the stairs keeps the pitch at 85 and the push forward.
		crate.transform.position = Vector3.zero;
		Host.Frame();
		Assert.Equal(85, look.rotationY);
		Assert.Equal(1, InputControl.instance.moveY);
	}

	/// <summary>
	/// Rows: Enemy1's marker shows from 12,30,0, where the height is ignored, but not from 12,0,-3.
	/// The beacon shows from z 8.2 but not from 7.
	/// </summary>
	[Theory]
	[InlineData("Enemy1", 12f, 30f, 0f, true)]
	[InlineData("Enemy1", 12f, 0f, -3f, false)]
	[InlineData("Beacon", 0f, 0f, 8.2f, true)]
	[InlineData("Beacon", 0f, 0f, 7f, false)]
	public void MarkersShowWithinTheirFlatDistanceOfThePlayer(string target, float x, float y, float z, bool shown)
	{
		Play(2);
		T("Player").position = new Vector3(x, y, z);
		Host.Frame();
		Assert.Equal(shown, target == "Beacon" ? Go(target).GetComponent<ParticleRenderer>().enabled : Marker(target));
	}
}
