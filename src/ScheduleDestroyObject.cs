/*
 * Destroys its game object timeLife seconds after Start, one second by default.
 */
using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ScheduleDestroyObject : MonoBehaviour
{
	public float timeLife;

	public ScheduleDestroyObject()
	{
		timeLife = 1;
	}

	public virtual void Start()
	{
		// Invoke finds the method by its name, so renaming DestroyObject stops the timer.
		Invoke("DestroyObject", timeLife);
	}

	public virtual void DestroyObject()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
