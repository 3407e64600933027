/*
 * A horizontal slider whose value from 0 to 1 is drawn by cropping the fill sprite to that
 * fraction of its width. Dragging sets the value from the mouse position and calls onUpdate.
 */
using UnityEngine;

public class MSlider : MUIComponent {
	
	public delegate void Func (MSlider target);
	public Func onUpdate;
	
	public SpriteRenderer fill;
	
	protected override void OnInit ()
	{
		base.OnInit ();
		if (renderer != null) {
			fill.renderer.sortingLayerName = renderer.sortingLayerName;
			fill.renderer.sortingOrder = renderer.sortingOrder+1;
		}
		fillWidth = fill.sprite.rect.width;
		fillHeight = fill.sprite.rect.height;
		if(DefaultValue > 0) {
			value = DefaultValue;
		}
	}
	public float DefaultValue = -1;
	
	float fillWidth,fillHeight;
	
	float _value;
	public float value
	{
		get{return _value;}
		set{
			_value = value;
			Rect rect = new Rect(0,0,Mathf.Max(1,_value*fillWidth),fillHeight);
			// A pivot x of fillWidth*0.5/width keeps the bar's left edge fixed. With fillWidth 200
			// and value 0.25, width is 50 and the pivot is 2, i.e. 100 pixels, the centre of the
			// full bar.
			fill.sprite = Sprite.Create(fill.sprite.texture,rect,new Vector2(fillWidth*0.5f/rect.width,0.5f));
		}
	}
	
	void OnMouseDrag()
	{
		if (fill != null) {
			Vector3 offset = Input.mousePosition  - Camera.main.WorldToScreenPoint(transform.position);
			float halfWidth = fillWidth*0.5f;
			// x is clamped to half the width on each side: an x of -50 on a 200-wide fill gives a
			// value of 0.25.
			float x = Mathf.Min(halfWidth,Mathf.Max(-halfWidth,offset.x/transform.localScale.x/MApplication.instance.scaleFactor));
			
			float width = Mathf.Max(1,halfWidth+x);
			
			_value = Mathf.Max(0,Mathf.Min(1,width/fillWidth));
			
			Rect rect = new Rect(0,0,width,fillHeight);
			fill.sprite = Sprite.Create(fill.sprite.texture,rect,new Vector2(halfWidth/width,0.5f));
			
			if(onUpdate != null)
				onUpdate(this);
		}
		
	}
}
