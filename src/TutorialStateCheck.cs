using UnityEngine;

/// <summary>
/// Moves the tutorial forward when an object whose name matches the current step appears or is
/// clicked.
/// </summary>
public class TutorialStateCheck : MonoBehaviour {

	private TutorialController tc;
	// Use this for initialization
	void Start () {

		// These buildings appearing at steps 3, 7, 11, 15 and 20 move the tutorial on, and clicks
		// never advance those steps.
		if(TutorialController.instance.TutorialActive)
		{
			if(this.gameObject.name == "Building1" && TutorialController.instance.stateTutorial == 3)
			{
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "Building2" && TutorialController.instance.stateTutorial == 7)
			{
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "Building3" && TutorialController.instance.stateTutorial == 11)
			{
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "Building4" && TutorialController.instance.stateTutorial == 15)
			{
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "Building5" && TutorialController.instance.stateTutorial == 20)
			{
				IncreaseState(TutorialController.instance.stateTutorial);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// A click advances only when both the object name and the current step match. Together
		// with Start, steps 1 to 21 each have exactly one trigger, and other steps ignore clicks.
		if(TutorialController.instance.TutorialActive)
		{
			if(this.gameObject.name == "BuildBtn" && TutorialController.instance.stateTutorial == 1)
			{
				//state = 2: показываем указатель на первое здание
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "1" && TutorialController.instance.stateTutorial == 2)
			{
				//state = 3: ждем пока построится здание
				IncreaseState(TutorialController.instance.stateTutorial);
			}


			//state = 4: начинается строительство церкви и вторая часть урока
			if(this.gameObject.name == "BuildBtn" && TutorialController.instance.stateTutorial == 4)
			{
				//state = 5: показываем указатель на следующую кнопку
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "btn4" && TutorialController.instance.stateTutorial == 5)
			{
				//state = 6: выше указатель семафора, когда вернется доход 
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "11" && TutorialController.instance.stateTutorial == 6)
			{

				//state = 7: при добавлении карты начинается следующий урок// но здесь текст закрывается
				IncreaseState(TutorialController.instance.stateTutorial);
			}


			//state = 8: слева выскоит уровень дохода, а на карту кнопка или "еще рано" если денег недостаточно
			if(this.gameObject.name == "BuildBtn" && TutorialController.instance.stateTutorial == 8)
			{
				//state = 9: показываем указатель на следующую кнопку, на поликлинику
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "btn2" && TutorialController.instance.stateTutorial == 9)
			{
				//state = 10: ждем пока построится здание
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "5" && TutorialController.instance.stateTutorial == 10)
			{
				//state = 11: показываем список карт здания
				IncreaseState(TutorialController.instance.stateTutorial);
			}


			//state = 12: начинается строительство поликлиники и третья часть урока
			if(this.gameObject.name == "BuildBtn" && TutorialController.instance.stateTutorial == 12)
			{
				//state = 13: показываем указатель на следующую кнопку, на банк
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "btn5" && TutorialController.instance.stateTutorial == 13)
			{
				//state = 14: ждем пока построится здание
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "14" && TutorialController.instance.stateTutorial == 14)
			{
				//state = 15: показываем список карт здания
				IncreaseState(TutorialController.instance.stateTutorial);
			}


			//state = 16: начинается строительство банка и закрывается окно с текстом
			if(this.gameObject.name == "info_dialog" && TutorialController.instance.stateTutorial == 16)
			{
				//state = 17: показываем указатель на следующую кнопку
				IncreaseState(TutorialController.instance.stateTutorial);
			}


			if(this.gameObject.name == "BuildBtn" && TutorialController.instance.stateTutorial == 17)
			{
				//state = 18: показываем указатель на следующую кнопку
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "btn3" && TutorialController.instance.stateTutorial == 18)
			{
				//state = 19: ждем пока построится здание
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			if(this.gameObject.name == "8" && TutorialController.instance.stateTutorial == 19)
			{
				//state = 20: показываем доход
				IncreaseState(TutorialController.instance.stateTutorial);
			}

			//state = 21: начинается расчет взносов и закрывается окно с текстом
			if(this.gameObject.name == "Close" && TutorialController.instance.stateTutorial == 21)
			{
				//state = 22: скрываем указатели и обнуленя счетчик окраса для регулярного возвращения активации карт
				IncreaseState(TutorialController.instance.stateTutorial);
			}
		}
	}

	/// <summary>
	/// Always asks for exactly one step past the value passed in, so callers must pass the current
	/// step.
	/// </summary>
	void IncreaseState(int state)
	{
		TutorialController.instance.ShowState(state+1);
	}
}
