/*
 * Slides the object from (0, -1) up to (0, 0) while Simulator.state equals STATE_PLAYING.
 */
using UnityEngine;

[System.Serializable]
public class GUIButtonsGroup : MonoBehaviour
{
	public  Simulator simulator;
	private  Vector2 initLocation;
	private  Vector2 finalLocation;
	private  float offset;
	private  float speedInOut;
	
	public GUIButtonsGroup ()
	{
		speedInOut = 0.1f;
	}
	
	virtual public void Start ()
	{
		initLocation.x = 0;
		initLocation.y = -1;
		finalLocation.x = 0;
		finalLocation.y = 0;
		transform.position = initLocation;
	}

	virtual public void Update ()
	{
		if (Simulator.state == Simulator.STATE_PLAYING) {
			if (initLocation != finalLocation) {
				// initLocation is overwritten at each step, so it holds the current position, and
				// the fraction grows by 0.1 per frame. Assigning a Vector2 to position sets z to
				// 0.
				initLocation = Math.Vector2Lerp(initLocation, finalLocation, offset);
				transform.position = initLocation;
				offset += speedInOut;
			} else offset = 0;
		}
	}

	virtual public void Main ()
	{
	}
}
