/*
 * Draws a centred Start button that loads the Game scene when clicked.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	private void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width / 2 - 42, 2 * Screen.height / 3 - 30, 84, 60), "Start!"))
		{ 
			Application.LoadLevel("Game");
		}
	}
}
