/*
 * Makes a renderer's alpha flicker. Every rate seconds SetNewAlpha picks a random target alpha
 * between the two bounds, and Update eases the material's alpha toward that target each frame.
 */
using UnityEngine;

[System.Serializable]
public class AlphaControl : MonoBehaviour
{
	public  float rate;
	public  float alphaSpeed;
	public  float maxAlpha;
	public  float minAlpha;
	private  float desireAlpha;
	
	virtual public void Start ()
	{
		SetNewAlpha();
		Color startColor = transform.GetComponent<Renderer>().material.color;
		startColor.a = desireAlpha;
		transform.GetComponent<Renderer>().material.color = startColor;
		InvokeRepeating("SetNewAlpha",rate,rate);
	}

	virtual public void Update ()
	{
		// Lerp closes alphaSpeed*deltaTime of the remaining gap each frame, so a speed of 2 at 50
		// fps closes 4% per frame and the change slows near the target.
		float newAlpha = Mathf.Lerp(transform.GetComponent<Renderer>().material.color.a,desireAlpha,alphaSpeed*Time.deltaTime);
		Color currentColor = transform.GetComponent<Renderer>().material.color;
		currentColor.a = newAlpha;
		transform.GetComponent<Renderer>().material.color = currentColor;
	}

	virtual public void SetNewAlpha ()
	{
		desireAlpha = Random.Range(maxAlpha,minAlpha);
	}

	virtual public void Main ()
	{
	}
}
