using UnityEngine;

public class CloseBtn : MonoBehaviour {
	// Использовать для инициализации
	void Start () {
	
	}
	
	// Обновление вызывается один раз за кадр
	void Update () {
	
	}

	void OnMouseDown()
	{
		// Closes the parent unless the tutorial is running. LevelUpWindow closes even during the
		// tutorial.
		if(!TutorialController.instance.TutorialActive)
		{
			gameObject.transform.parent.gameObject.SetActive(false);
		}
		if(this.gameObject.transform.parent.name == "LevelUpWindow")
		{
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
}
