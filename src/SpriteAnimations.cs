using UnityEngine;

/// <summary>
/// Records the animation playing; no frames or sprites, nothing is drawn.
/// </summary>
public class SpriteAnimations : MonoBehaviour {
	public string current;
	public float startTime;

	public void Play (string name, bool restart) {
		if (restart || name != current) {
			current = name;
			startTime = Time.timeSinceLevelLoad;
		}
	}
}
