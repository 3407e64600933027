using UnityEngine;

public class PositionToCamera : MonoBehaviour {
	// Использовать для инициализации
	void Start () {
	
	}
	
	// Обновление вызывается один раз за кадр
	void Update () {
		// Follows the camera's x and y every frame but keeps this object's own z, so depth sorting
		// is unchanged.
		gameObject.transform.position = new Vector3(GameObject.Find ("Main Camera").transform.position.x,
		                                            GameObject.Find ("Main Camera").transform.position.y, 
		                                            gameObject.transform.position.z);
	}
}
