using UnityEngine;

public class LabelUpLayer : MonoBehaviour {
	// Использовать для инициализации
	void Start () {
		// Places the label on the "ui" layer, one order above its parent so it draws on top. This
		// requires a parent with a renderer.
		gameObject.renderer.sortingLayerName = "ui";
		gameObject.renderer.sortingOrder = gameObject.transform.parent.renderer.sortingOrder + 1;
	}
	
	// Обновление вызывается один раз за кадр
	void Update () {
	
	}
}
