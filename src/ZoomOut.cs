using UnityEngine;

public class ZoomOut : MonoBehaviour {
	// Использовать для инициализации
	void Start () {
	
	}
	
	// Обновление вызывается один раз за кадр
	void Update () {
	
	}

	/// <summary>
	/// Switches to the wide view with camera size 7. It hides the GUI and re-enables the ZoomIn
	/// collider so the player can return.
	/// </summary>
	void OnMouseDown()
	{
		WindowsController.instance.GUIHide ();
		GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 7;
		GameObject.Find ("ZoomIn").collider2D.enabled = true;
		Game.instance.zoom = true;
	}
}
