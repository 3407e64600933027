/*
 * Shows a random silhouette sprite from 1 to 4, and Visible switches this object and that image on
 * or off together.
 */
using UnityEngine;

public class EmptyScript : MonoBehaviour {
	public MSprite img;
	public bool blocked;
	public bool visible;

	float leftX;
	float rightX;

	// Use this for initialization
	void Start () {
		(img.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/silhouette_" + Random.Range(1,5));
	}

	public void Visible(bool status){
		img.renderer.enabled = status;
		this.gameObject.renderer.enabled = status;
	}
}
