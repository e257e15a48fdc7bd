/*
 * Picks one font set by screen width in Awake and publishes it in the static fonts array: small at
 * 480 pixels or less, medium up to 960, big above that.
 */
using UnityEngine;

[System.Serializable]
public class FontsManager : MonoBehaviour
{
	[System.NonSerialized]
	public static  int FONT_SMALL = 0;
	[System.NonSerialized]
	public static  int FONT_MED = 1;
	[System.NonSerialized]
	public static  int FONT_BIG = 2;
	public  Font[] fontsSmall;
	public  Font[] fontsMed;
	public  Font[] fontsBig;
	[System.NonSerialized]
	public static  Font[] fonts;
	
	virtual public void Awake ()
	{
		// The copy length comes from fontsSmall, so fontsMed and fontsBig need at least as many
		// entries, or the copy throws.
		int count = fontsSmall.Length;
		fonts = new Font[count];
		
		int i;
		if (Screen.width <= 480) {
			i = 0;
			for (; i < count; i++) {
				fonts[i] = fontsSmall[i];
				fontsSmall[i] = null;
			}
		} else if (Screen.width <= 960) {
			i = 0;
			for (; i < count; i++) {
				fonts[i] = fontsMed[i];
				fontsMed[i] = null;
			}
		} else {
			i = 0;
			for (; i < count; i++) {
				fonts[i] = fontsBig[i];
				fontsBig[i] = null;
			}
		}
		fontsSmall = null;
		fontsBig = null;
	}

	virtual public void Main ()
	{
	}
}
