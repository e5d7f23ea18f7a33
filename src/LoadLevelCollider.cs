/*
 * Loads scene levelIndex when a Ninja enters this trigger, once enough enemies are dead.
 */
using UnityEngine;

public class LoadLevelCollider : MonoBehaviour {
	public int levelIndex;
	public int killLock = 10;
	void OnTriggerEnter (Collider col) {
		//return if not dead enough
		if (Ninja.game.enemy.kills < killLock) {
			return;
		}
		// Colliders without a Ninja component never trigger the load.
		Ninja ninja = col.gameObject.GetComponent (typeof(Ninja)) as Ninja;
		if (ninja != null) {
			Application.LoadLevel (levelIndex);
		}
	}
}
