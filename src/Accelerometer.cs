/*
 * The device's tilt, read by Ship.UpdateMovement.
 */
using System;
using UnityEngine;

[Serializable]
public class Accelerometer : MonoBehaviour
{
	public static float GetAccForceX()
	{
		return Input.acceleration.x;
	}

	public virtual void Main()
	{
	}
}
