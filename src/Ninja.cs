/*
 * Holds a ninja's state; the static game is shared by every ninja, and Damage costs one health
 * whichever demon hits.
 */
using UnityEngine;

public class Ninja : MonoBehaviour {
	public static Game game = new Game ();
	public Transform trans;
	public SpriteAnimations anim;
	public bool dash = false;
	public int health = 10;

	public void Damage (Demon demon) {
		health--;
	}
}
