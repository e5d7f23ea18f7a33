/*
 * Serializable pairing of an ability kind with a numeric value.
 */
using UnityEngine;

[System.Serializable]
public class Ability {
	public enum Type {
		melee,
		ranged,
		tough,
		evade,
		shield,
		boss	
	}
	public Type type;
	public float value;
}
