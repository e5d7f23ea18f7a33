// The start: plays one level of the scripts on the Unity stand-in, as its scene file would hold it.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Creates a named GameObject and places it at the given point. The GameObject constructor also
/// adds the object to the scene list, so it takes part in every Time.Step.
/// </summary>
public static class Level {
	static GameObject Make (string name, Vector3 at) {
		var g = new GameObject (name);
		g.transform.position = at;
		return g;
	}

	public static Ninja SpawnNinja (Vector3 at) {
		var g = Make ("Ninja", at);
		// The collider is added before the Ninja component, so Main's
		// GetComponent(typeof(Collider)) returns this capsule.
		g.AddComponent<CapsuleCollider> ();
		var ninja = g.AddComponent<Ninja> ();
		ninja.trans = g.transform;
		ninja.anim = g.AddComponent<SpriteAnimations> ();
		return ninja;
	}

	public static Demon SpawnDemon (Vector3 at) {
		var g = Make ("Demon", at);
		var demon = g.AddComponent<Demon> ();
		demon.trans = g.transform;
		demon.rBody = g.AddComponent<Rigidbody> ();
		demon.cap = g.AddComponent<CapsuleCollider> ();
		demon.anim = g.AddComponent<SpriteAnimations> ();
		// A separate inactive scene object goes into the demon's smackSounds list; speed and
		// health are then set on the component directly.
		var smack = new GameObject ("Smack");
		smack.SetActive (false);
		demon.smackSounds.Add (smack);
		demon.speed = 3;
		demon.health = 2;
		return demon;
	}

	static void Main () {
		var ninja = SpawnNinja (new Vector3 (0, 1, 0));
		var col = ninja.gameObject.GetComponent (typeof(Collider));
		var demons = new[] { SpawnDemon (new Vector3 (4, 1, 0)), SpawnDemon (new Vector3 (-3, 5, 1)) };
		var wall = new GameObject ("Wall");
		wall.AddComponent<ColliderLock> ().killLock = 1;
		var exit = new GameObject ("Exit").AddComponent<LoadLevelCollider> ();
		exit.levelIndex = 2;
		exit.killLock = 2;
		// Runs at most 500 steps of 0.02 s, ten seconds of game time, and stops early once
		// Application.loadedLevel leaves 0.
		for (int i = 1; i <= 500 && Application.loadedLevel == 0; i++) {
			Time.Step (0.02f);
			if (i % 25 == 0) {
				// The ninja's attack: each living demon within 2 units is struck away from him.
				foreach (var demon in demons) {
					var delta = demon.trans.position - ninja.trans.position;
					// An sqrMagnitude below 4 means closer than 2 units. With the demon at
					// (-1,1,0) and the ninja at (0,1,0), delta.x is -1, so true is passed.
					if (!demon.dead && delta.sqrMagnitude < 4) demon.Damage (delta.x < 0, 5);
				}
			}
			if (i % 50 == 0) {
				Console.WriteLine ($"{i / 50}s health {ninja.health} kills {Ninja.game.enemy.kills} wall {(wall.activeSelf ? "up" : "open")} demons {string.Join (" ", demons.Select (d => d.anim.current))}");
				// Once a second, every component on the exit object gets OnTriggerEnter with the
				// ninja's collider as its argument.
				exit.gameObject.SendMessage ("OnTriggerEnter", col);
			}
		}
		Console.WriteLine (Application.loadedLevel > 0 ? $"level {Application.loadedLevel} loaded" : "no level loaded");
	}
}
