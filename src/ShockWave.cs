/*
 * An expanding shock wave. It first stretches its y scale by 0.1 per frame up to 2, then fades its
 * material alpha by 0.01 per frame, and destroys itself when alpha reaches zero.
 */
using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShockWave : MonoBehaviour
{
	private float colorDecrease;

	private float maxYScale;

	private float scaleIncrease;

	private Transform thisTransform;

	public virtual void Start()
	{
		thisTransform = transform;
		maxYScale = 2;
		colorDecrease = 0.01f;
		scaleIncrease = 0.1f;
	}

	public virtual void Update()
	{
		// Both steps are per frame, not time-scaled. Starting from y scale 1, growth takes 10
		// frames, and a fade from alpha 1 takes 100.
		if (!(transform.localScale.y >= maxYScale))
		{
			Vector3 localScale = transform.localScale;
			localScale.y += scaleIncrease;
			transform.localScale = localScale;
		}
		else if (!(transform.GetComponent<Renderer>().material.color.a <= 0))
		{
			Color color = transform.GetComponent<Renderer>().material.color;
			color.a -= colorDecrease;
			transform.GetComponent<Renderer>().material.color = color;
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
