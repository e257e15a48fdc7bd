/*
 * Moves a projectile straight up or down each frame at currentSpeed units per second, then adds
 * acceleration to the speed.
 */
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
		// Starts as DIRECTION_DOWN. Any value other than up or down leaves the projectile in place
		// while its speed still grows.
		currentDirection = GameManager.DIRECTION_DOWN;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (currentDirection == GameManager.DIRECTION_UP)
		{
			Vector3 position = transform.position;
			position.y += currentSpeed * Time.deltaTime;
			transform.position = position;
		}
		else if (currentDirection == GameManager.DIRECTION_DOWN)
		{
			Vector3 position = transform.position;
			position.y -= currentSpeed * Time.deltaTime;
			transform.position = position;
		}
		// Acceleration is added once per frame and not scaled by time. For example, speed 5 with
		// acceleration 0.1 reaches 6 after ten frames.
		currentSpeed = currentSpeed + acceleration;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	public virtual void Main()
	{
	}
}
