using UnityEngine;

/// <summary>
/// While enabled, blinks the renderer's colour to draw the eye (the tutorial switches it).
/// </summary>
public class ColorHighlight : MonoBehaviour {

	void Update () {
		// Switches between yellow and white every half second.
		if(Mathf.Floor(Time.time / 0.5f) % 2 == 0) {
			renderer.material.color = Color.yellow;
		} else {
			renderer.material.color = Color.white;
		}
	}
}
