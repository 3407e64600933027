/*
 * Base scene behaviour that keeps the background and every UI component fitted to the screen.
 * Start fits the background, lets a subclass build its GUI through InitGui, then realigns all
 * MUIComponents. OnGUI reruns the fit whenever the screen size changes and then calls OnResize.
 * Update forwards to OnUpdate and turns the Escape key into OnBackClick, so subclasses override
 * these hooks.
 */
using UnityEngine;

public class MScene : MonoBehaviour {

	Vector2 screenSize;
	public GameObject back;

	void Start () {
		screenSize = new Vector2();
		resizeBase();
		InitGui();
		resizeGUI();
	}

	virtual protected void InitGui()
	{

	}

	virtual protected void OnResize()
	{

	}

	virtual protected void OnUpdate()
	{
	}

	virtual protected void OnBackClick()
	{

	}

	void OnGUI()
	{
		if (screenSize.x != Screen.width || screenSize.y != Screen.height) {
			resize();
		}

		if(MApplication.instance.hasBanner)
			GUI.DrawTexture(new Rect(0,Screen.height-MBanner.height,Screen.width,MBanner.height),MAssets.getTexture("banner/banner"));
	}

	void Update () {
		OnUpdate();
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackClick();
		}

	}

	void resize()
	{
		resizeBase();
		resizeGUI();
		OnResize();
	}

	void resizeBase()
	{

		MApplication.instance.resize();

		// Records the size just handled, so OnGUI refits only on a real change.
		screenSize.Set(Screen.width,Screen.height);

		if (back != null) {
			MSprite backSprite = back.GetComponent<MSprite>();
			// Scale is reset to 1 first so that width and height measure the unscaled sprite. For
			// example, a 10 by 8 sprite in a 20 by 12 area gets max(2, 1.5) = 2, which covers the
			// area and crops the overflow.
			backSprite.scaleY = backSprite.scaleX = 1; // temporal set
			backSprite.scaleY = backSprite.scaleX = Mathf.Max(MApplication.instance.worldViewArea.width / backSprite.width,MApplication.instance.worldViewArea.height / backSprite.height);
			backSprite.x = MApplication.instance.worldViewArea.x+(MApplication.instance.worldViewArea.width)*0.5f;
			backSprite.y = MApplication.instance.worldViewArea.y+(MApplication.instance.worldViewArea.height)*0.5f;
		}
	}

	void resizeGUI()
	{
		MUIComponent[] list= FindObjectsOfType(typeof(MUIComponent)) as MUIComponent[];
		foreach(MUIComponent widget in list)
		{
			widget.OnResize();
		}
	}

	/// <summary>
	/// A later loop overrides an earlier one, so an MUIComponent, which is itself an MSprite, ends
	/// up on "ui".
	/// </summary>
	virtual public void distribToLayer()
	{
		// SET Layers
		MSprite[] msprites = FindObjectsOfType(typeof(MSprite)) as MSprite[];
		foreach(MSprite msprite in msprites)
		{
			if(msprite.renderer != null)
				msprite.renderer.sortingLayerName = "main";
		}

		MUIComponent[] widgets = FindObjectsOfType(typeof(MUIComponent)) as MUIComponent[];
		foreach(MUIComponent widget in widgets)
		{
			if(widget.renderer != null)
				widget.renderer.sortingLayerName = "ui";
		}

		MPopup[] popups = FindObjectsOfType(typeof(MPopup)) as MPopup[];
		foreach(MPopup popup in popups)
		{
			if(popup.renderer != null)
				popup.renderer.sortingLayerName = "popup";
		}

		if (back != null)
			back.renderer.sortingLayerName = "back";

	}

	#region utils functions
	public MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent<MButton>();
	}

	public MLabel getLabel(string name)
	{
		return GameObject.Find(name).GetComponent<MLabel>();
	}

	public MSprite getSprite(string name)
	{
		return GameObject.Find(name).GetComponent<MSprite>();
	}
	public MSound getSound(string name)
	{
		return GameObject.Find(name).GetComponent<MSound>();
	}
	public MSlider getSlider(string name)
	{
		return GameObject.Find(name).GetComponent<MSlider>();
	}
	#endregion

}
