using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Projectil : MonoBehaviour
{
	public int currentDirection;

	public float currentSpeed;

	public float acceleration;

	public Projectil()
	{
		currentDirection = GameManager.DIRECTION_DOWN;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		float num = currentSpeed;
		if (currentDirection == GameManager.DIRECTION_UP)
		{
			Vector3 position = transform.position;
			float num2 = (position.y = position.y + currentSpeed * Time.deltaTime);
			Vector3 val3 = (transform.position = position);
		}
		else if (currentDirection == GameManager.DIRECTION_DOWN)
		{
			Vector3 position2 = transform.position;
			float num3 = (position2.y = position2.y - currentSpeed * Time.deltaTime);
			Vector3 val4 = (transform.position = position2);
		}
		currentSpeed = currentSpeed + acceleration;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	public virtual void Main()
	{
	}
}
