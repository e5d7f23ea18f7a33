/*
 * Xunit tests that drive the shown scripts through Time.Step. Xunit builds a new instance for each
 * test, so the constructor runs before every test. It empties the scene and pending calls,
 * replaces the shared static Game so kills start at 0, and spawns a ninja at (0,1,0). Run advances
 * whole 0.02 s steps, 50 to a second.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	Ninja ninja;

	public GameTests () {
		Application.LoadLevel (0);
		Ninja.game = new Game ();
		ninja = Level.SpawnNinja (new Vector3 (0, 1, 0));
	}

	static void Run (int steps) {
		while (steps-- > 0) Time.Step (0.02f);
	}

	[Fact]
	public void DemonFallsThenChasesTheNinja () {
		var demon = Level.SpawnDemon (new Vector3 (-6, 5, 0));
		demon.aditionalHealthRange = new Vector2 (1, 4);
		Run (5);
		Assert.Same (ninja, demon.target);
		Assert.InRange (demon.health, 3, 5);
		Assert.Equal ("Fall", demon.anim.current);
		Run (5);
		Assert.True (demon.grounded);
		Assert.Equal ("Run", demon.anim.current);
		Assert.True (demon.trans.position.x > -6 && demon.anim.transform.localScale.x > 0);
	}

	[Fact]
	public void DemonInReachStrikesUnlessTheNinjaLeavesOrDashes () {
		var demon = Level.SpawnDemon (new Vector3 (1, 1, 0));
		ninja.dash = true;
		Run (3);
		Assert.Equal ("Run", demon.anim.current);
		ninja.dash = false;
		Run (1);
		Assert.Contains (demon.anim.current, new[] { "Punch", "Kick" });
		Run (10);
		Assert.Equal (10, ninja.health);
		Run (5);
		Assert.Equal (9, ninja.health);
		while (!demon.IsInvoking ("DealDamage")) Run (1);
		ninja.trans.position = new Vector3 (9, 1, 0);
		Run (15);
		Assert.Equal (9, ninja.health);
	}

	[Fact]
	public void DamageKnocksBackStunsAndKills () {
		var wall = new GameObject ("Wall");
		wall.AddComponent<ColliderLock> ().killLock = 1;
		var demon = Level.SpawnDemon (new Vector3 (1, 1, 0));
		Run (2);
		Assert.True (demon.IsInvoking ("DealDamage"));
		float x = demon.trans.position.x;
		demon.Damage (false, 5);
		Assert.False (demon.IsInvoking ("DealDamage"));
		Run (20);
		Assert.True (demon.stunned && demon.trans.position.x > x);
		Run (10);
		Assert.False (demon.stunned);
		// Damage(true) with its default amount is expected to kill, so kills becomes 1. The wall
		// with killLock 1 is expected inactive after one more step.
		demon.Damage (true);
		Assert.Equal (1, Ninja.game.enemy.kills);
		Run (1);
		Assert.False (wall.activeSelf);
	}

	[Fact]
	public void ExitLoadsTheLevelForTheNinjaWithEnoughKills () {
		var exit = new GameObject ("Exit").AddComponent<LoadLevelCollider> ();
		exit.levelIndex = 2;
		exit.killLock = 1;
		var col = ninja.gameObject.GetComponent (typeof(Collider));
		exit.gameObject.SendMessage ("OnTriggerEnter", col);
		Assert.Equal (0, Application.loadedLevel);
		Ninja.game.Kill ();
		// The kill count now reaches killLock 1, but a collider on a plain Rock object must not
		// load the level; the ninja's own collider then does.
		exit.gameObject.SendMessage ("OnTriggerEnter", new GameObject ("Rock").AddComponent<CapsuleCollider> ());
		Assert.Equal (0, Application.loadedLevel);
		exit.gameObject.SendMessage ("OnTriggerEnter", col);
		Assert.Equal (2, Application.loadedLevel);
	}
}
