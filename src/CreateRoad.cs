/*
 * Picks a rail sprite for this tile from the quadrant where the pointer entered and the quadrant
 * where it left. Quadrants are measured from the tile's position in world space: 1 is up-left, 2
 * down-left, 3 up-right and 4 down-right.
 */
using UnityEngine;

public class CreateRoad : MonoBehaviour {
	private Camera c;
	/// <summary>
	/// -1 means no direction has been recorded yet; CheckDirection acts only when both fields are
	/// set.
	/// </summary>
	private int EnterDirection = -1;
	private int ExitDirection = -1;

	// Use this for initialization
	void Start () {
		c = GameObject.Find ("Main Camera").GetComponent<Camera> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseEnter(){
		// A point exactly level with the centre counts as right or up, because only strict
		// less-than comparisons choose left or down.
		if (c.ScreenToWorldPoint (Input.mousePosition).x < transform.position.x) {
			if (c.ScreenToWorldPoint (Input.mousePosition).y < transform.position.y) {
				Debug.Log ("Down left");
				EnterDirection = 2;
			} else {
				Debug.Log ("Up left");
				EnterDirection = 1;
			}
		} else if (c.ScreenToWorldPoint (Input.mousePosition).y < transform.position.y) {
			Debug.Log ("Down right");
			EnterDirection = 4;
		} else {
			Debug.Log ("Up right");
			EnterDirection = 3;
		}
		CheckDirection ();
	}
	private void CheckDirection(){
		// Each unordered pair gives one sprite: 1-4 rails_1, 2-3 rails_2, 1-2 rails_3, 3-4
		// rails_4, 1-3 rails_5, 2-4 rails_6. For example, entering up-left (1) and leaving
		// down-right (4) gives rails_1.
		if (EnterDirection != -1  && ExitDirection != -1) {
			if (EnterDirection == 1 && ExitDirection == 4) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_1");
			}
			if (EnterDirection == 4 && ExitDirection == 1) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_1");
			}
			if (EnterDirection == 3 && ExitDirection == 2) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_2");
			}
			if (EnterDirection == 2 && ExitDirection == 3) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_2");
			}
			if (EnterDirection == 1 && ExitDirection == 2) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_3");
			}
			if (EnterDirection == 2 && ExitDirection == 1) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_3");
			}
			if (EnterDirection == 2 && ExitDirection == 4) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_6");
			}
			if (EnterDirection == 4 && ExitDirection == 2) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_6");
			}
			if (EnterDirection == 4 && ExitDirection == 3) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_4");
			}
			if (EnterDirection == 3 && ExitDirection == 4) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_4");
			}
			if (EnterDirection == 1 && ExitDirection == 3) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_5");
			}
			if (EnterDirection == 3 && ExitDirection == 1) {
				(this.gameObject.renderer as SpriteRenderer).sprite = Resources.Load <Sprite>("image/rails_5");
			}
			// Both fields reset after every pair, even when they are equal and no sprite matched,
			// so each pass over the tile is judged separately.
			EnterDirection = -1;
			ExitDirection = -1;
		}
	}

	void OnMouseExit(){
		if (c.ScreenToWorldPoint (Input.mousePosition).x < transform.position.x) {
			if (c.ScreenToWorldPoint (Input.mousePosition).y < transform.position.y) {
				Debug.Log ("Down left");
				ExitDirection = 2;
			} else {
				Debug.Log ("Up left");
				ExitDirection = 1;
			}
		} else if (c.ScreenToWorldPoint (Input.mousePosition).y < transform.position.y) {
			Debug.Log ("Down right");
			ExitDirection = 4;
		} else {
			Debug.Log ("Up right");
			ExitDirection = 3;
		}
		CheckDirection ();
	}

}
