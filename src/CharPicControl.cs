/*
 * Slides the "Buttons" and "Bar" objects off screen and back on each click. It also swaps its own
 * sprite and the visibility of "CharName" to match the tutorial state.
 */
using UnityEngine;

public class CharPicControl : MonoBehaviour {
	private bool hide = false;
	private int delta = 0;

	void OnMouseDown(){
		// Clicks are ignored during the tutorial and while "Buttons" is still moving, so one slide
		// finishes before the next starts.
		if (!TutorialController.instance.TutorialActive && !LeanTween.isTweening(GameObject.Find ("Buttons").gameObject)) {
			hide = !hide;
			if(hide){
				// Alternate clicks move by -10 and +10, so two clicks return the objects to where
				// they started.
				delta = -10;
			}else{
				delta = 10;
			}
			LeanTween.move (GameObject.Find ("Buttons").gameObject, GameObject.Find ("Buttons").gameObject.transform.position + new Vector3 (delta, 0f, 0f), 1);
			LeanTween.move (GameObject.Find ("Buttons").gameObject, GameObject.Find ("Buttons").gameObject.transform.position + new Vector3 (delta, 0f, 0f), 1);
			LeanTween.move (GameObject.Find ("Bar").gameObject, GameObject.Find ("Bar").gameObject.transform.position + new Vector3 (delta, 0f, 0f), 1);
			LeanTween.move (GameObject.Find ("Bar").gameObject, GameObject.Find ("Bar").gameObject.transform.position + new Vector3 (delta, 0f, 0f), 1);
		}
	}
	public void SetTutorialPic()
	{
		if(TutorialController.instance.TutorialActive)
		{
			(gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/okno_personajga");
			GameObject.Find("CharName").renderer.enabled = true;
		}
		else
		{
			(gameObject.renderer as SpriteRenderer).sprite = Resources.Load<Sprite>("image/pers_logo");
			GameObject.Find("CharName").renderer.enabled = false;
		}
	}
}
