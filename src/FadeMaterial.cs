/*
 * Fades a renderer's material alpha between fully opaque and fully transparent white when FadeOn
 * or FadeOff is called each frame. The IsFade...Completed checks report when a fade is done. Both
 * fades share offset as a growing step, so each fade speeds up as it goes, and switching direction
 * midway carries that step over.
 */
using UnityEngine;

[System.Serializable]
public class FadeMaterial : MonoBehaviour
{
	public  float fadeSpeed;
	private  float offset;
	private  Color colorOn;
	private  Color colorOff;
	private  int counter;
	
	public FadeMaterial ()
	{
		fadeSpeed = 0.01f;
		 colorOn = new Color (1, 1, 1, 1);
		 colorOff = new Color (1, 1, 1, 0);
	}
	
	virtual public void FadeOn ()
	{
		if (transform.GetComponent<Renderer>().material.color.a < colorOn.a) {
			Color fadeColor = transform.GetComponent<Renderer>().material.color;
			// Alpha rises by offset, which starts at 0 and grows by fadeSpeed*deltaTime per call.
			// At 0.01 and 50 fps the steps are 0, 0.0002, 0.0004 and so on.
			fadeColor.a = fadeColor.a + offset;
			transform.GetComponent<Renderer>().material.color = fadeColor;
			offset += fadeSpeed * Time.deltaTime;
			counter++;
			
			// An overshoot is clamped to exactly colorOn.a, so the exact equality in
			// IsFadeOnCompleted can become true.
			if (transform.GetComponent<Renderer>().material.color.a > colorOn.a) {
				Color clampedColor = transform.GetComponent<Renderer>().material.color;
				clampedColor.a = colorOn.a;
				transform.GetComponent<Renderer>().material.color = clampedColor;
				offset = 0;
				counter = 0;
			}
			
		} else {
			offset = 0;
			counter = 0;
		}
	}

	virtual public void FadeOff ()
	{
		if (transform.GetComponent<Renderer>().material.color.a > colorOff.a) {
			Color fadeColor = transform.GetComponent<Renderer>().material.color;
			fadeColor.a = fadeColor.a - offset;
			transform.GetComponent<Renderer>().material.color = fadeColor;
			offset += fadeSpeed * Time.deltaTime;
			counter++;

			if (transform.GetComponent<Renderer>().material.color.a < colorOff.a) {
				Color clampedColor = transform.GetComponent<Renderer>().material.color;
				clampedColor.a = colorOff.a;
				transform.GetComponent<Renderer>().material.color = clampedColor;
				offset = 0;
				counter = 0;
			}

		} else {
			offset = 0;
			counter = 0;
		}
	}
	
	virtual public bool  IsFadeOnCompleted ()
	{
		return transform.GetComponent<Renderer>().material.color.a == colorOn.a;
	}
	
	virtual public bool  IsFadeOffCompleted ()
	{
		return transform.GetComponent<Renderer>().material.color.a == colorOff.a;
	}
	
	virtual public void SetColorOn ()
	{
		transform.GetComponent<Renderer>().material.color = colorOn;
	}
	
	virtual public void SetColorOff ()
	{
		transform.GetComponent<Renderer>().material.color = colorOff;
	}
	
	/// <summary>
	/// Only red, green and blue change, and the current alpha is kept, so a fade in progress is not
	/// disturbed.
	/// </summary>
	virtual public void SetColor (Vector3 _color)
	{
		Color newColor = transform.GetComponent<Renderer>().material.color;
		newColor.r = _color.x;
		newColor.g = _color.y;
		newColor.b = _color.z;
		transform.GetComponent<Renderer>().material.color = newColor;
	}

	virtual public void Main ()
	{
	}
}
