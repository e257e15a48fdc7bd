/*
 * Drives one GUITexture button that slides between two screen positions and flashes when clicked.
 * Initialize sets the texture and color, and its three-argument form also turns both positions
 * into pixels and places the button at the start. ButtonEnter and ButtonExit only switch state.
 * Update then moves the inset, and IsOnTarget reports arrival.
 */
using UnityEngine;

[System.Serializable]
public class ButtonCustomized : MonoBehaviour
{
	private  Vector2 initLocation;
	private  Vector2 finalLocation;
	/// <summary>
	/// State starts at 0, so the button stays still until ButtonEnter or ButtonExit is called.
	/// </summary>
	private  int BUTTON_STAY = 0;
	private  int BUTTON_ENTER = 1;
	private  int BUTTON_EXIT = 2;
	public  Color hilightedColor;
	public  Color normalColor;
	private GUITexture gui;
	private  bool  wasPushed;
	private  int state;
	private  float speedInOut;
	/// <summary>
	/// Lerp fraction that grows by speedInOut on each frame of a move and resets only on arrival,
	/// so enter and exit share it.
	/// </summary>
	private  float offset;
	private  bool  onTarget;
	
	public ButtonCustomized ()
	{
		 hilightedColor = new Color (1, 1, 1, 1);
		 normalColor = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		 speedInOut = 1.3f;
	}
	
	virtual public void Initialize (Texture _texture)
	{
		GetComponent<GUITexture>().texture = _texture;
		GetComponent<GUITexture>().color = normalColor;
		
		onTarget = true;
		state = BUTTON_STAY;
	}

	virtual public void Initialize (Texture _texture, Vector2 _initLocation, Vector2 _finalLocation)
	{
		Initialize(_texture);
		
		initLocation = _initLocation;
		finalLocation = _finalLocation;
		
		// Values between -1 and 1 become offsets from the right or top screen edge, and other
		// values stay pixels.
		initLocation.x = CustomTools.GetScreenWidthPos(initLocation.x);
		initLocation.y = CustomTools.GetScreenHeightPos(initLocation.y);
		
		finalLocation.x = CustomTools.GetScreenWidthPos(finalLocation.x);
		finalLocation.y = CustomTools.GetScreenHeightPos(finalLocation.y);
		
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.x = initLocation.x;
		inset.y = initLocation.y;
		GetComponent<GUITexture>().pixelInset = inset;
	}

	virtual public void Update ()
	{
		var myPos = new Vector2 (GetComponent<GUITexture>().pixelInset.x, GetComponent<GUITexture>().pixelInset.y);
		if (state == BUTTON_ENTER) {
			// Unity's Vector2 inequality compares approximately, so the move ends once the inset
			// is within a tiny distance of the target.
			if (myPos != finalLocation) {
				Vector2 temp = Math.Vector2Lerp(myPos, finalLocation, offset);
				Rect inset = GetComponent<GUITexture>().pixelInset;
				inset.x = temp.x;
				inset.y = temp.y;
				GetComponent<GUITexture>().pixelInset = inset;
				offset += speedInOut;
				onTarget = false;
			} else {
				onTarget = true;
				offset = 0;
			}
		} else if (state == BUTTON_EXIT) {
			if (myPos != initLocation) {
				Vector2 temp_0 = Math.Vector2Lerp(myPos, initLocation, offset);
				Rect inset_0 = GetComponent<GUITexture>().pixelInset;
				inset_0.x = temp_0.x;
				inset_0.y = temp_0.y;
				GetComponent<GUITexture>().pixelInset = inset_0;
				offset += speedInOut;
				onTarget = false;
			} else {
				onTarget = true;
				offset = 0;
			}
		}
	}
	
	virtual public bool CheckHitTexture ()
	{
		// Returns true only on the frame the left button goes down over the texture. The highlight
		// color lasts 0.1 s, until ResetTexture restores normalColor.
		if (this.GetComponent<GUITexture>().HitTest (Input.mousePosition)) {
			if (Input.GetMouseButtonDown (0)) {
				this.GetComponent<GUITexture>().color = hilightedColor;
				wasPushed = true;
				Invoke ("ResetTexture", 0.1f);
				return true;
			}
		}
		return false;
	}

	virtual public void ButtonEnter (){state = BUTTON_ENTER;}
	virtual public void ButtonExit (){state = BUTTON_EXIT;}
	virtual public bool  IsOnTarget (){return onTarget;}
	
	/// <summary>
	/// Unlike the three-argument Initialize, this takes both positions as pixels, with no screen
	/// conversion.
	/// </summary>
	virtual public void SetLocation (Vector2 _initLocation, Vector2 _finalLocation)
	{
		initLocation = _initLocation;
		finalLocation = _finalLocation;
		
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.x = initLocation.x;
		inset.y = initLocation.y;
		GetComponent<GUITexture>().pixelInset = inset;
	}

	virtual public void SetDimension (float _width, float _height)
	{
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.width = _width;
		inset.height = _height;
		GetComponent<GUITexture>().pixelInset = inset;
	}

	virtual public float GetTextureWidth ()
	{
		return GetComponent<GUITexture>().texture.width;
	}

	virtual public float GetTextureHeight ()
	{
		return GetComponent<GUITexture>().texture.height;
	}

	virtual public float GetWidth ()
	{
		return GetComponent<GUITexture>().pixelInset.width;
	}

	virtual public float GetHeight ()
	{
		return GetComponent<GUITexture>().pixelInset.height;
	}

	virtual public void ResetTexture ()
	{
		this.GetComponent<GUITexture>().color = normalColor;
	}

	virtual public void Main ()
	{
	}
}
