using UnityEngine;

public class ZoomIn : MonoBehaviour {
	// Использовать для инициализации
	void Start () {
	
	}
	
	// Обновление вызывается один раз за кадр
	void Update () {
	
	}

	void OnMouseDown()
	{
		zoom ();
	}

	/// <summary>
	/// Switches to the close-up view by setting the camera size to 3.6. It disables its own
	/// collider until ZoomOut enables it again, and resets the "Zoom-" button scale to 1.
	/// </summary>
	public void zoom()
	{
		WindowsController.instance.GUIShow ();
		GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 3.6f;
		GameObject.Find ("ZoomIn").collider2D.enabled = false;
		
		GameObject.Find ("Zoom-").GetComponent<MButton> ().scaleX = 1;
		GameObject.Find ("Zoom-").GetComponent<MButton> ().scaleY = 1;
		Game.instance.zoom = false;
	}

}
