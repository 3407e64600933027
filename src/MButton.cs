/*
 * A button that shrinks to 80% of its starting scale while pressed, restores that scale on
 * release, and calls onDown and onClick. Start fits its box or circle collider to its measured
 * size.
 */
using UnityEngine;

public class MButton : MUIComponent {
	public delegate void Func (MButton target);

	public Func onClick,onDown;
	
	public Vector2 baseScale;

	//override on object start
	virtual public void Start () {
		baseScale.Set(scaleX,scaleY);
		BoxCollider2D boxC = GetComponent<BoxCollider2D>();
		if(boxC != null)
		{
			boxC.size = new Vector2(width,height);
		}
		else
		{
			CircleCollider2D circleC = GetComponent<CircleCollider2D>();
			if(circleC != null)
			{
				circleC.radius = width*0.5f;
			}
		}
	}

	void OnMouseDown () {
	    scaleX = baseScale.x*0.8f;
	    scaleY = baseScale.y*0.8f;
	    if(onDown!=null)
	    	onDown(this);
	}

	void OnMouseUp () {
	    scaleX = baseScale.x*1;
	    scaleY = baseScale.y*1;
	    if(onClick!=null)
	    	onClick(this);
	}

	public bool enable
	{
		get{return GetComponent<Collider2D>().enabled;}
		set{
			// Disabling dims the button to half alpha and turns off its collider, so mouse events
			// stop reaching it.
			alpha = value?1:0.5f;
			GetComponent<Collider2D>().enabled = value;
		}
	}
	
	bool _visible  = false;
	public bool visible
	{
		get{return _visible;}
		set{
			_visible = value;
			alpha = value?1:0;
			collider2D.enabled = value;
		}
	}
}
