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
		if (!(transform.localScale.y >= maxYScale))
		{
			float num = transform.localScale.y + scaleIncrease;
			Vector3 localScale = transform.localScale;
			float num2 = (localScale.y = num);
			Vector3 val2 = (transform.localScale = localScale);
		}
		else if (!(transform.GetComponent<Renderer>().material.color.a <= 0))
		{
			float num3 = transform.GetComponent<Renderer>().material.color.a - colorDecrease;
			Color color = transform.GetComponent<Renderer>().material.color;
			float num4 = (color.a = num3);
			Color val4 = (transform.GetComponent<Renderer>().material.color = color);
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
