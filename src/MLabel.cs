/*
 * Exposes the text, character size and colour of a TextMesh on the same GameObject. Each get or
 * set looks the component up again, so one must be attached.
 */
using UnityEngine;

public class MLabel : MUIComponent {
	public string text
	{
		get{
			TextMesh mesh = GetComponent<TextMesh>();
			return mesh.text;
		}
		set{
			TextMesh mesh = GetComponent<TextMesh>();
			mesh.text = value;
		}
	}

	public float textSize
	{
		get{
			TextMesh mesh = GetComponent<TextMesh>();
			return mesh.characterSize;
		}
		set{
			TextMesh mesh = GetComponent<TextMesh>();
			mesh.characterSize = value;
		}
	}
	
	public Color textcolor
	{
		get{
			TextMesh mesh = GetComponent<TextMesh>();
			return mesh.color;
		}
		set{
			TextMesh mesh = GetComponent<TextMesh>();
			mesh.color = value;
		}
	}
}
