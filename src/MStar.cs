using UnityEngine;

public class MStar : MonoBehaviour {

	/// <summary>
	/// This field hides Behaviour.enabled. Setting it does not stop Update. It only chooses between
	/// the full and empty star.
	/// </summary>
	public bool enabled;
	public GameObject fullstar;
	// Use this for initialization
	void Start () {
		fullstar.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame, so a change takes effect on the next frame.
		fullstar.renderer.enabled = enabled;
	}
}
