using UnityEngine;

public class BtnBuyBoost : MonoBehaviour {
	// Использовать для инициализации
	void Start () {
	
	}
	
	// Обновление вызывается один раз за кадр
	void Update () {
	
	}

	void OnMouseDown()
	{
		// Boosts whichever building the info card last stored.
		BCS.instance.infoCard.building.Boost();
	}
}
