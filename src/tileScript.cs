using UnityEngine;

/// <summary>
/// A grass tile a building can be placed on.
/// </summary>
public class tileScript : MonoBehaviour {
	public bool buildFlag;	// a building stands here

	/// <summary>
	/// Tints a free tile green while placing; otherwise the tile is white.
	/// </summary>
	public void Highlight(bool on) {
		if(on && !buildFlag) {
			renderer.material.color = Color.green;
		} else {
			renderer.material.color = Color.white;
		}
	}

	void OnMouseDown() {
		// A tap places the chosen building only in placing mode and on a free tile.
		if(Game.instance.buildFlag && !buildFlag) {
			BCS.instance.CreateBuilding(this);
			HighlightController.instance.ChangeHighlight(false);
		}
	}
}
