/*
 * Fades the full-screen UI Image it sits on: SetColorOn and SetColorOff set its alpha to 1 or 0 at
 * once; FadeOn and FadeOff start a fade that Update carries on by fadeSpeed per second, and when
 * the alpha reaches 1 (or 0) the fade stops and fadeOnFinished (or fadeOffFinished) is raised once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FadeTexture : MonoBehaviour
{
	public delegate void FadeOnFinished();
	public delegate void FadeOffFinished();

	public event FadeOnFinished fadeOnFinished;
	public event FadeOffFinished fadeOffFinished;

	public float fadeSpeed;

	private bool fadingOn;
	private bool fadingOff;

	public FadeTexture()
	{
		fadeSpeed = 1.0f;
	}

	public virtual void SetColorOn()
	{
		SetAlpha(1);
	}

	public virtual void SetColorOff()
	{
		SetAlpha(0);
	}

	public virtual void FadeOn()
	{
		fadingOn = true;
		fadingOff = false;
	}

	public virtual void FadeOff()
	{
		fadingOff = true;
		fadingOn = false;
	}

	public virtual void Update()
	{
		float alpha = GetComponent<Image>().color.a;
		if (fadingOn) {
			alpha += fadeSpeed * Time.deltaTime;
			if (alpha >= 1) {
				SetAlpha(1);
				fadingOn = false;
				if (fadeOnFinished != null) fadeOnFinished();
			} else SetAlpha(alpha);
		} else if (fadingOff) {
			alpha -= fadeSpeed * Time.deltaTime;
			if (alpha <= 0) {
				SetAlpha(0);
				fadingOff = false;
				if (fadeOffFinished != null) fadeOffFinished();
			} else SetAlpha(alpha);
		}
	}

	private void SetAlpha(float alpha)
	{
		Image image = GetComponent<Image>();
		Color color = image.color;
		color.a = alpha;
		image.color = color;
	}

	public virtual void Main()
	{
	}
}
