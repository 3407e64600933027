/*
 * Base component that exposes a GameObject's transform and renderer as 2D properties. Position and
 * scale setters copy the vector, change one axis and write it back, since Transform hands out
 * copies of its Vector3 values. width and height give the world-space extent spanning its own
 * renderer and those of every MSprite in its hierarchy.
 */
using UnityEngine;

public class MSprite : MonoBehaviour {
	
	virtual public float x
	{
		get{return transform.position.x;}
		set{Vector3 v=transform.position;v.Set(value,v.y,v.z);transform.position = v;}
	}
	
	virtual public float y
	{
		get{return transform.position.y;}
		set{Vector3 v=transform.position;v.Set(v.x,value,v.z);transform.position = v;}
	}

	virtual public float rotation
	{
		get{return transform.rotation.eulerAngles.z;}
		// Setting replaces the whole rotation with a rotation around z only.
		set{ transform.rotation = Quaternion.Euler(0,0,value);}
	}
	
	virtual public float scaleX
	{
		get{return transform.localScale.x;}
		set{Vector3 v=transform.localScale;v.Set(value,v.y,v.z);transform.localScale = v;}
	}
	
	virtual public float scaleY
	{
		get{return transform.localScale.y;}
		set{Vector3 v=transform.localScale;v.Set(v.x,value,v.z);transform.localScale = v;}
	}
	
	virtual public float alpha
	{
		// renderer.material gives this renderer its own material instance, so alpha changes affect
		// it alone.
		get{return renderer.material.color.a;}
		set{
			Color color = renderer.material.color;
			renderer.material.color = new Color(color.r,color.g,color.b,value);
		}
	}
	
	virtual public float width
	{
		get{
			// Starting at the infinities lets the first bounds win. GetComponentsInChildren
			// includes this object, so its own bounds of x -1..1 and a child's 0..3 give a width
			// of 4.
			float minX = float.PositiveInfinity;
			float maxX = float.NegativeInfinity;
			if(renderer != null){
				maxX = renderer.bounds.max.x;
				minX = renderer.bounds.min.x;
			}

			MSprite[] list = GetComponentsInChildren<MSprite>();
			if(list.Length==0) return maxX - minX;

			foreach(MSprite child in GetComponentsInChildren<MSprite>()){
				if(child.renderer != null){
					if(child.renderer.bounds.max.x>maxX)
						maxX = child.renderer.bounds.max.x;
					if(child.renderer.bounds.min.x<minX)
						minX = child.renderer.bounds.min.x;
				}
			}
			
			return maxX - minX;
		}
	}
	
	virtual public float height
	{
		get{
			float minY = float.PositiveInfinity;
			float maxY = float.NegativeInfinity;
			if(renderer != null){
				minY = renderer.bounds.min.y;
				maxY = renderer.bounds.max.y;
			}

			MSprite[] list = GetComponentsInChildren<MSprite>();
			if(list.Length==0) return maxY - minY;

			foreach(MSprite child in GetComponentsInChildren<MSprite>()){
				if(child.renderer != null){
					if(child.renderer.bounds.max.y>maxY)
						maxY = child.renderer.bounds.max.y;
					if(child.renderer.bounds.min.y<minY)
						minY = child.renderer.bounds.min.y;
				}
			}
			
			return maxY - minY;
		}
	}

	string _src;
	public string src{
		get{return _src;}
		set{
			_src = value;
			(renderer as SpriteRenderer).sprite = Resources.Load<Sprite>(src);
		}
	}

	Color _color;
	public Color color
	{
		get{return _color;}
		// The getter returns the cached value, not the renderer's, so a colour changed elsewhere
		// is not seen here.
		set{
			(renderer as SpriteRenderer).color = _color = value;
		}
	}
}
