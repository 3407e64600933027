/*
 * A level button with a row of stars, which Start shows or hides according to MApplication's
 * useStars.
 */
using UnityEngine;

public class MLevelButton : MButton {

	public BoxCollider2D collider;
	public MStar[] stars = new MStar[3];

	public override void Start ()
	{
		base.Start();
		showStar();
	}

	/// <summary>
	/// For max 2, stars 0 and 1 get enabled set to true; the rest keep their current value.
	/// </summary>
	public void SetStars(int max)
	{
		for(int i=0; i<stars.Length; i++)
		{
			if(i<max)
				stars[i].enabled = true;
		}
	}

	void showStar()
	{
		if (MApplication.instance.useStars) {
			for(int i=0; i<stars.Length; i++)
			{
				stars[i].renderer.enabled = true;
			}
		}
		else{
			for(int i=0; i<stars.Length; i++)
			{
				stars[i].renderer.enabled = false;
			}
		}
	}
}
