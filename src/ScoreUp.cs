using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ScoreUp : MonoBehaviour
{
	public ScoreUp()
	{
	}

	public virtual void Update()
	{
		transform.localScale = transform.localScale + new Vector3(0.2f, 0.2f, 0) * Time.deltaTime;
		float num = transform.position.y - -0.9f * Time.deltaTime;
		Vector3 position = transform.position;
		float num2 = (position.y = num);
		Vector3 val2 = (transform.position = position);
		float num3 = transform.GetComponent<Renderer>().material.color.a - 0.7f * Time.deltaTime;
		Color color = transform.GetComponent<Renderer>().material.color;
		float num4 = (color.a = num3);
		Color val4 = (transform.GetComponent<Renderer>().material.color = color);
		if (!(transform.GetComponent<Renderer>().material.color.a > 0))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
