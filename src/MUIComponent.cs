/*
 * A UI base that anchors a sprite to an edge, corner or centre of MApplication's view area.
 * OnResize turns the chosen aligment into a screen point and converts it to world space with the
 * main camera. It then offsets the position by half the width or height, so the sprite's edge, not
 * its centre, touches that point. It runs at Start, on each setAligment call and, through MScene,
 * whenever the screen size changes.
 */
using UnityEngine;

public class MUIComponent : MSprite {
	
	/// <summary>
	/// This is a screen offset from the anchor, multiplied by scaleFactor. Positive values move
	/// right and up, so insetting from RIGHT or TOP needs negative values.
	/// </summary>
	public Vector2 aligmentPadding;
	
	public enum AligmentType{
		LEFT,
		RIGHT,
		BOTTOM,
		TOP,
		LEFT_CENTER,
		RIGHT_CENTER,
		BOTTOM_CENTER,
		TOP_CENTER,
		BOTTOM_LEFT,
		BOTTOM_RIGHT,
		TOP_LEFT,
		TOP_RIGHT,
		CENTER,
		NONE,
	};
	
	/// <summary>
	/// With NONE, no case matches and OnResize leaves the position untouched.
	/// </summary>
	public AligmentType aligment = AligmentType.NONE;
	
	// Use this for initialization
	void Start ()
	{
		// Aligning before OnInit means subclasses initialise at their final position.
		OnResize();
		OnInit();
	}

	virtual protected void OnInit()
	{

	}
	
	public void setAligment(AligmentType type,Vector2 padding)
	{
		aligment = type;
		aligmentPadding = padding;
		OnResize();
	}
	
	public void setAligment(AligmentType type)
	{
		aligment = type;
		aligmentPadding = new Vector2();
		// Padding resets to zero when none is given.
		OnResize();
	}
	
	public void OnResize()
	{
		switch(aligment){
		case AligmentType.LEFT:
			// Single edges set one axis only. Unity screen y starts at the bottom, so BOTTOM uses
			// viewArea.y. With viewArea.x 0, padding 10 and scaleFactor 2, the anchor is screen x
			// 20, and the centre moves half a width right of it.
			Vector3 pos1 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+aligmentPadding.x*MApplication.instance.scaleFactor,0));
			x = pos1.x+(width)*0.5f;
			break;
		case AligmentType.RIGHT:
			Vector3 pos2 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax+aligmentPadding.x*MApplication.instance.scaleFactor,0));
			x = pos2.x-(width)*0.5f;
			break;
		case AligmentType.BOTTOM:
			Vector3 pos3 = Camera.main.ScreenToWorldPoint(new Vector3(0,MApplication.instance.viewArea.y+aligmentPadding.y*MApplication.instance.scaleFactor));
			y = pos3.y+(height)*0.5f;
			break;
		case AligmentType.TOP:
			Vector3 pos4 = Camera.main.ScreenToWorldPoint(new Vector3(0,MApplication.instance.viewArea.yMax+aligmentPadding.y*MApplication.instance.scaleFactor));
			y = pos4.y-(height)*0.5f;
			break;
		case AligmentType.CENTER:
			// Centre alignment places the sprite's centre on the point, with no half-size offset.
			Vector3 pos5 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+MApplication.instance.viewArea.width*0.5f+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.y+MApplication.instance.viewArea.height*0.5f+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos5.x;
			y = pos5.y;
			break;

			//Left Center
		case AligmentType.LEFT_CENTER:
			// Centred sides use the view area's vertical midpoint plus padding.y, and shift x
			// only.
			Vector3 pos6 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.y+MApplication.instance.viewArea.height*0.5f+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos6.x+width*0.5f;
			y = pos6.y;
			break;

			//Right Center
		case AligmentType.RIGHT_CENTER:
			Vector3 pos7 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.y+MApplication.instance.viewArea.height*0.5f+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos7.x-width*0.5f;
			y = pos7.y;
			break;

			//Top Center
		case AligmentType.TOP_CENTER:
			// Centred top and bottom use the horizontal midpoint and shift y only.
			Vector3 pos8 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+MApplication.instance.viewArea.width*0.5f+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.yMax+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos8.x;
			y = pos8.y-height*0.5f;
			break;
			
			//Bottom Center
		case AligmentType.BOTTOM_CENTER:
			Vector3 pos9 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+MApplication.instance.viewArea.width*0.5f+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.y+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos9.x;
			y = pos9.y+height*0.5f;
			break;

			//Bottom Left
		case AligmentType.BOTTOM_LEFT:
			Vector3 pos10 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.y+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos10.x+(width)*0.5f;
			y = pos10.y+height*0.5f;
			break;

			//Botton Right
		case AligmentType.BOTTOM_RIGHT:
			Vector3 pos11 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.y+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos11.x-(width)*0.5f;
			y = pos11.y+height*0.5f;
			break;

			//Top Right
		case AligmentType.TOP_RIGHT:
			// Corners combine both axes: the centre moves half a width left and half a height down
			// from the top-right point.
			Vector3 pos12 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.yMax+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos12.x-(width)*0.5f;
			y = pos12.y-height*0.5f;
			break;

			//Top Left
		case AligmentType.TOP_LEFT:
			Vector3 pos13 = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x+aligmentPadding.x*MApplication.instance.scaleFactor,MApplication.instance.viewArea.yMax+aligmentPadding.y*MApplication.instance.scaleFactor));
			x = pos13.x+width*0.5f;
			y = pos13.y-height*0.5f;
			break;
		}
	}
}
