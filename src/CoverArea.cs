/*
 * Component whose Start and Update bodies are empty, so it runs no logic.
 */
using UnityEngine;

public class CoverArea : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
}
