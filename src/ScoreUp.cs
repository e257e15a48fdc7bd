/*
 * A floating score label that grows, rises and fades each frame. It destroys itself once its
 * material is fully transparent.
 */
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
		Vector3 position = transform.position;
		position.y += 0.9f * Time.deltaTime;
		transform.position = position;
		Color color = transform.GetComponent<Renderer>().material.color;
		// At 0.7 alpha per second, a label that starts at alpha 1 lasts about 1.43 seconds.
		color.a -= 0.7f * Time.deltaTime;
		transform.GetComponent<Renderer>().material.color = color;
		if (!(transform.GetComponent<Renderer>().material.color.a > 0))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
