/*
 * A click opens the building selector through the BCS singleton.
 */
using UnityEngine;

public class OpenBuildWindow : MonoBehaviour {

	void OnMouseDown(){
		BCS.instance.RunBuildingWindow ();
	}
}
