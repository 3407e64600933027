using UnityEngine;

public class CloseInfobox : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hides this object itself when it is clicked or tapped.
	/// </summary>
	void OnMouseDown()
	{
		this.gameObject.SetActive (false);
	}
}
