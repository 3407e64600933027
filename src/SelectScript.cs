using UnityEngine;

public class SelectScript : MonoBehaviour {
	int id;
	Color startColor;
	public Color colorHighlight;

	// Use this for initialization
	void Start () {
		// The object's name must be an integer building id; otherwise int.Parse throws and id
		// stays 0.
		id = int.Parse(gameObject.name);
		startColor = this.renderer.material.color;
	}

	void OnMouseDown(){
		Game.instance.audioPlay("sounds/click"+ Random.Range (1,4));
		RunBuilding ();
	}

	/// <summary>
	/// Enters placement mode, stores the chosen id in BCS, hides the tab bar and highlights the
	/// buildable tiles.
	/// </summary>
	private void RunBuilding(){
		Game.instance.buildFlag = true;
		BCS.instance.SetBuildingId (id);
		GameObject.Find("BuildingTabBar").SetActive(false);
		HighlightController.instance.ChangeHighlight(true);
	}
}
