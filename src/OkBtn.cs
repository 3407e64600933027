/*
 * Clicking this object hides the WindowsController's shared infobox.
 */
using UnityEngine;

public class OkBtn : MonoBehaviour {
	
	void OnMouseDown()
	{
		WindowsController.instance.infobox.SetActive(false);
	}
}
