/*
 * Banner size: width is the shorter screen side and height keeps a 320:50 ratio, so 1080 gives
 * 168.75.
 */
using UnityEngine;

public class MBanner
{
	private static float _width;
	public static float width {
		get {
			return _width;
		}
	}
	
	private static float _height;
	public static float height {
		get {
			return _height;
		}
	}

	public static void resize () {
		_width = Mathf.Min(Screen.width, Screen.height);
		_height = _width*50f/320f;
	}
}
