/*
 * A power-up pickup that shows one of its three child visuals. Start hides all three, picks
 * powType at random and activates the matching child. Ship reads powType on contact to decide
 * which effect to apply.
 */
using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PowManager : MonoBehaviour
{
	[NonSerialized]
	public static int TYPE_SPEED;

	[NonSerialized]
	public static int TYPE_LIFE = 1;

	[NonSerialized]
	public static int TYPE_NUCLEAR = 2;

	public GameObject powSpeed;

	public GameObject powLife;

	public GameObject powNuclear;

	public int powType;

	private bool goingUp;

	private float speedUp;

	public virtual void Start()
	{
		powSpeed.SetActive(false);
		powLife.SetActive(false);
		powNuclear.SetActive(false);
		goingUp = true;
		speedUp = 2;
		// The integer Range excludes its upper bound, so powType is 0, 1 or 2, matching
		// TYPE_SPEED, TYPE_LIFE and TYPE_NUCLEAR.
		powType = UnityEngine.Random.Range(0, 3);
		if (powType == TYPE_SPEED)
		{
			powSpeed.SetActive(true);
		}
		else if (powType == TYPE_LIFE)
		{
			powLife.SetActive(true);
		}
		else if (powType == TYPE_NUCLEAR)
		{
			powNuclear.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
