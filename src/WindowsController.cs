using UnityEngine;

/// <summary>
/// Holds the HUD parts and windows that other scripts open and close.
/// </summary>
public class WindowsController : MonoBehaviour {
	//инициализация синглтона
	private static WindowsController _instance = null;
	public static WindowsController instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(WindowsController)) as WindowsController;
				if (_instance == null) {
					_instance = new GameObject ().AddComponent<WindowsController> ();
					_instance.gameObject.name = _instance.GetType ().Name;
				}
			}
			return _instance;
		}
	}

	public GameObject indicators;	// the stats bar
	public GameObject buttons;		// the buttons panel
	public GameObject notResWindow;
	public GameObject levelUp;
	public GameObject infobox;

	// Скрыть HUD
	public void GUIHide() {
		indicators.SetActive(false);
		buttons.SetActive(false);
	}

	// Показать HUD
	public void GUIShow() {
		indicators.SetActive(true);
		buttons.SetActive(true);
	}
}
