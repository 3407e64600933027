using UnityEngine;

/// <summary>
/// The shop's tab bar: button N shows page N of the cards.
/// </summary>
public class TabBarScript : MonoBehaviour {
	public MButton btn1;
	public MButton btn2;
	public MButton btn3;
	public MButton btn4;
	public MButton btn5;
	public MButton btn6;

	public GameObject[] pages;	// pages[0] is shown by btn1

	void Start () {
		btn1.onClick = ShowPage;
		btn2.onClick = ShowPage;
		btn3.onClick = ShowPage;
		btn4.onClick = ShowPage;
		btn5.onClick = ShowPage;
		btn6.onClick = ShowPage;
	}

	// Shows the page of the pressed button and hides the others.
	void ShowPage(MButton target) {
		MButton[] buttons = {btn1, btn2, btn3, btn4, btn5, btn6};
		for(int i = 0; i < pages.Length; i++) {
			pages[i].SetActive(buttons[i] == target);
		}
	}
}
