/*
 * Measures text width by rendering single characters into a TextMesh and reading the renderer
 * bounds. Each width is cached per character, and the mesh text is restored afterwards.
 */
using UnityEngine;
using System.Collections;

public class TextSize : MonoBehaviour {

	private Hashtable dict;
	private TextMesh textMesh;
	private Renderer renderer;

	public TextSize (TextMesh tm)
	{
		textMesh = tm;
		renderer = tm.renderer;
		dict = new Hashtable();
		getSpace();
	}

	private void getSpace(){
		string temp = textMesh.text;
		textMesh.text = "a";
		float sizeA = renderer.bounds.size.x;
		textMesh.text = "a a";
		// Space width is the width of "a a" minus two "a" widths; for example, 0.5 - 2 * 0.2 gives
		// 0.1.
		float sizeSpace = renderer.bounds.size.x - sizeA*2;
		print("char< > " + sizeSpace);
		dict.Add(' ', sizeSpace);
		dict.Add('a', sizeA);
		textMesh.text = temp;
	}

	public float GetTextWidth (string s)
	{
		char[] text = s.ToCharArray();
		float width = 0;
		char current;
		string temp = textMesh.text;
		for(int i = 0; i < text.Length; i++) {
			current =  text[i];
			// An unseen character is measured once and cached, so later calls only sum the cached
			// values.
			if (dict.ContainsKey(current)) {
				width += (float)dict[current];
			} else {
				textMesh.text = string.Empty + current;
				float size = renderer.bounds.size.x;
				dict.Add(current,size);
				width += size;
			}
		}
		textMesh.text = temp;
		return width;
	}
	public float width{
		get {return GetTextWidth(textMesh.text);}
	}
	public float height{
		get { return renderer.bounds.size.y;}
	}
}
