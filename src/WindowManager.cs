/*
 * Computes, once per run, the pixel rectangles for popups and their buttons, an image-and-text
 * window, a bottom help strip, a credits button and a banner, all scaled from the screen size at
 * that moment. It also loads two textures and the button labels. Window, strip, credits and banner
 * rects use screen coordinates; button, close and text-area rects are relative to their window's
 * top-left corner. Later rects read earlier ones, so the order of the steps matters.
 */
using UnityEngine;
using System;

[Serializable]
public class WindowManager : MonoBehaviour
{
	[NonSerialized] public static bool isInitialized = false;
	[NonSerialized] public static string[] yesNoOptions;
	[NonSerialized] public static string[] confirmOptions;
	[NonSerialized] public static string[] confirm;
	
	// Vectors for all the windows
	[NonSerialized] public static Rect rectPopupWindow;
	[NonSerialized] public static Rect rectPopupWindowBig;
	[NonSerialized] public static Rect rectImageAndTextWindow;
	
	[NonSerialized] public static Rect rectPopupHelpOnGame;
	[NonSerialized] public static Rect rectButtonAccept;
	[NonSerialized] public static Rect rectButtonClose;
	[NonSerialized] public static Rect rectTextArea;
	[NonSerialized] public static Rect rectButtonYes;
	[NonSerialized] public static Rect rectButtonNo;

	[NonSerialized] public static Rect rectButtonYesBig;
	[NonSerialized] public static Rect rectButtonNoBig;
	
	[NonSerialized] public static Rect rectTextOnImageAndText;
	[NonSerialized] public static Rect rectImageOnImageAndText;

	
	[NonSerialized] public static Rect rectScreen;
	
	[NonSerialized] public static Rect rectButtonCredits;
	
	[NonSerialized] public static Rect rectFullGameBanner;
	
	// Textures for windows
	[NonSerialized] public static Texture closeTexture;
	[NonSerialized] public static Texture digitalTexture;
	
	public static void Initialize(){
		if(!isInitialized){
			// Load default textures
			closeTexture = (Texture) Resources.Load("close");
			digitalTexture = (Texture) Resources.Load("digital");
			
			// Declare variables to calculate widths and heights
			int pad = 0;
			int rsp = 0;
			int width = 0;
			int height = 0;
			int x = 0;
			int y = 0;
			
			// Screen Rect
			width = Screen.width;
			height = Screen.height;
			x = 0;
			y = 0;
			rectScreen = new Rect(x, y, width, height);
			
			// Popup window rect
			pad = 4;
			rsp = 4;
			// For a 1024x768 screen: width 614 (614.4 truncated), height 268, x = 512 - 307 = 205
			// and y = 384 - 134 = 250, which centres the window.
			width = (int) (Screen.width * 0.6f);
			height = (int) (Screen.height * 0.35f);
			x = Screen.width / 2 - width / 2;
			y = Screen.height / 2 - height / 2;
			rectPopupWindow = new Rect(x, y, width, height);
			
			// Big Popup rect
			pad = 4;
			rsp = 4;
			width = (int) (Screen.width * 0.5f);
			height = (int) (Screen.height * 0.45f);
			x = Screen.width / 2 - width / 2;
			y = Screen.height / 2 - height / 2;
			rectPopupWindowBig = new Rect(x, y, width, height);
			
			// Image and text window
			pad = 4;
			rsp = 4;
			width = (int)(Screen.width * 0.9f);
			height = (int)(Screen.height * 0.9f);
			x = Screen.width / 2 - width / 2;
			y = Screen.height / 2 - height / 2;
			rectImageAndTextWindow = new Rect(x, y, width, height);
			
			// Popup help on game window
			width = Screen.width - 2 * pad;
			height = Screen.height / 5;
			x = pad + 2;
			y = Screen.height - rsp - height;
			rectPopupHelpOnGame = new Rect(x, y, width, height);
			
			// Buttons Yes
			pad = 4;
			rsp = 10;
			// Divides a float, then truncates. With the 614x268 popup the button is 204x89, with x
			// = 153.5 - 102 = 51 and y = 268 - 10 - 89 = 169, centred on the quarter-width line;
			// the No button mirrors it at the three-quarter line, x 358.
			width = (int)(rectPopupWindow.width / 3);
			height = (int)(rectPopupWindow.height / 3);
			x = (int)(rectPopupWindow.width / 4 - width / 2);
			y = (int)(rectPopupWindow.height - rsp - height);
			rectButtonYes = new Rect(x, y, width, height);
			// No
			pad = 4;
			rsp = 10;
			width = (int)(rectPopupWindow.width / 3);
			height = (int)(rectPopupWindow.height / 3);
			x = (int)(rectPopupWindow.width - rectPopupWindow.width / 4 - width / 2);
			// Adding and then subtracting rectPopupWindow.y cancels out, so this equals the Yes
			// button's window-relative y.
			y = (int)(rectPopupWindow.y + rectPopupWindow.height - rsp - height - rectPopupWindow.y);
			rectButtonNo = new Rect(x, y, width, height);

			// Buttons Yes
			pad = 4;
			rsp = 10;
			width = (int)(rectPopupWindowBig.width / 3);
			height = (int)(rectPopupWindowBig.height / 3);
			x = (int)(rectPopupWindowBig.width / 4 - width / 2);
			y = (int)(rectPopupWindowBig.height - rsp - height);
			rectButtonYesBig = new Rect(x, y, width, height);
			// No
			pad = 4;
			rsp = 10;
			width = (int)(rectPopupWindowBig.width / 3);
			height = (int)(rectPopupWindowBig.height / 3);
			x = (int)(rectPopupWindowBig.width - rectPopupWindowBig.width / 4 - width / 2);
			y = (int)(rectPopupWindowBig.y + rectPopupWindowBig.height - rsp - height - rectPopupWindowBig.y);
			rectButtonNoBig = new Rect(x, y, width, height);
			
			// Accept button	
			pad = 4;
			rsp = 4;
			width = (int)(rectPopupWindow.width / 2);
			height = (int)(rectPopupWindow.height / 2);
			// Subtracting rectPopupWindow.x turns the screen-centred x into a window-relative one:
			// 512 - 153 - 205 = 154, which centres the 307-wide button in the 614-wide window.
			x = (int)(Screen.width / 2 - width / 2 - rectPopupWindow.x);
			y = (int)(rectPopupWindow.y + rectPopupWindow.height - rsp - height - rectPopupWindow.y);
			rectButtonAccept = new Rect(x, y, width, height);

			// Close button
			pad = 4;
			rsp = 4;
			// A square one fifteenth of the window width, in the top-right corner with 4 px
			// margins. On 1024x768 the window is 921 wide, giving 61 px at x 856, y 4.
			width = (int)(rectImageAndTextWindow.width / 15);
			height = width;
			x = (int)(rectImageAndTextWindow.x + rectImageAndTextWindow.width - pad - width - rectImageAndTextWindow.x);
			y = (int)(rectImageAndTextWindow.y + rsp - rectImageAndTextWindow.y);
			rectButtonClose = new Rect(x, y, width, height);
			
			// Text area
			pad = 4;
			rsp = 4;
			x = pad * 3;
			// Reads rectButtonClose and rectButtonAccept, so both must be computed first. With the
			// 1024x768 values, y = 8 + 61 = 69 and height = 268 - 12 - 134 - 69 = 53.
			y = (int)(rsp * 2 + rectButtonClose.height);
			width = (int)(rectPopupWindow.width - pad * 6);
			height = (int)(rectPopupWindow.height - pad * 3 - rectButtonAccept.height - y);
			rectTextArea = new Rect(x, y, width, height);
			
			// Image on imageAndTextWindow
			pad = 4;
			rsp = 4;			
			width = (int)(rectImageAndTextWindow.width * 0.35f);
			height = (int)(width * 1.14f);
			x = 5;
			y = (int)(rectImageAndTextWindow.height - height * 1.5f - 2);
			rectImageOnImageAndText = new Rect(x, y, width, height);
			
			// Text on imageAndTextWindow
			width = (int)(rectImageAndTextWindow.x + rectImageOnImageAndText.width + pad);
			height = (int)(rectImageAndTextWindow.height * 0.70f);
			// pad and rsp are recomputed from this rect's own width and height so its margins
			// scale with it; the width line above still used the earlier pad of 4.
			pad = width/30;
			rsp = height/50;
			x = (int)(rectImageOnImageAndText.width * 3.1f/3 + pad*3);
			y = (int)(rectImageAndTextWindow.height - height + rsp);
			rectTextOnImageAndText = new Rect(x, y, width, height);
			
			// Credits button
			height = Screen.width / 12;
			width = height;
			pad = 2;
			rsp = pad;
			// A square of Screen.width / 12 at the bottom-right with 2 px margins; on 1024x768 it
			// is 85 px at x 937, y 681.
			x = Screen.width - width - pad;
			y = Screen.height - height - rsp;
			rectButtonCredits = new Rect(x, y, width, height);

			// Banner of completed game
			width = Screen.width / 10;
			rsp = width;
			height = Screen.height - 2 * rsp;
			x = (int)(height * 1.5f);
			pad = 0;
			y = 0;
			// The Rect arguments are (pad, y, x, height): the variable x carries the width, 1.5
			// times the height, and the rect starts at the top-left corner. On 1024x768, height =
			// 768 - 204 = 564 and width = 846.
			rectFullGameBanner = new Rect(pad, y, x, height);

			// Setting up string arrays
			yesNoOptions = new string[2];
			yesNoOptions[0] = TextLibrary.GetString(TextLibrary.TEXT_YES);
			yesNoOptions[1] = TextLibrary.GetString(TextLibrary.TEXT_NO);
			
			confirmOptions = new string[2];
			confirmOptions[0] = TextLibrary.GetString(TextLibrary.TEXT_ACCEPT);
			confirmOptions[1] = TextLibrary.GetString(TextLibrary.TEXT_CANCEL);
			
			confirm = new string[1];
			confirm[0] = TextLibrary.GetString(TextLibrary.TEXT_ACCEPT);
			
			isInitialized = true;
		}
	}
}
