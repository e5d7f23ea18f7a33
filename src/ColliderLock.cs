/*
 * Hides its game object once total enemy kills reach killLock.
 */
using UnityEngine;

public class ColliderLock : MonoBehaviour {
	public int killLock = 5;

	void FixedUpdate () {
		if (Ninja.game.enemy.kills >= killLock) {
			gameObject.SetActive (false);
		}
	}
}
