using UnityEngine;

public class DisableCards : MonoBehaviour {

	public bool disable = false;

	// Use this for initialization
	void Start () {	
	}

	// Update is called once per frame
	void Update () {
		// While set, clicks are turned off every frame and alpha is dimmed to 150/255.
		if(disable)
		{
			this.gameObject.collider2D.enabled = false;
			this.gameObject.renderer.material.color = new Color(1f, 1f, 1f, 150f / 255f);
		}
	}
}
