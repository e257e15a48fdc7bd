/*
 * The player's ship. Each frame, while it is alive and Simulator.state is STATE_PLAYING, it moves
 * sideways from arrow keys and accelerometer input, is clamped to ±9 on x, and counts down its
 * timed power-ups in frames. Pickups grant speed, a life or two nuclear charges, and a submarine
 * contact damages both sides. ReceivingImpact spends a GameManager life. On the last life it
 * spawns death effects, calls simulator.ShipDeath and stops further updates.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ship : MonoBehaviour
{
	public GameObject effectDamage;

	public GameObject effectDeath;

	public Simulator simulator;

	public GameObject effectSmoke;

	/// <summary>
	/// Cleared only on death. It gates Update, OnTriggerEnter and ReceivingImpact.
	/// </summary>
	public bool isAlive;

	/// <summary>
	/// Set true by a nuclear pickup. Within this class, only Start sets it back to false.
	/// </summary>
	public bool requestNuclearButtonEnabled;

	public bool requestCounterButtonEnabled;

	private Transform thisTransform;

	private float halfScreenWidth;

	private float maxSpeed;

	private bool powOnCounter;

	private bool powOnCharge;

	private bool powOnNuclear;

	private bool powOnSpeed;

	/// <summary>
	/// Timer limits count Update calls made while playing, not seconds.
	/// </summary>
	private int maxTimeCharge;

	private int maxTimeSpeed;

	private int maxNumOfSmokes;

	private int numOfSmokes;

	private int currentTimeCounter;

	private int currentTimeCharge;

	private int currentTimeNuclear;

	private int currentTimeSpeed;

	private float currentSpeed;

	private float speedOnPow;

	private float speedNormal;

	public virtual void Start()
	{
		isAlive = true;
		maxNumOfSmokes = 4;
		numOfSmokes = 0;
		maxTimeCharge = 750;
		maxTimeSpeed = 750;
		speedNormal = 1.8f;
		speedOnPow = speedNormal * 1.7f;
		currentSpeed = speedNormal;
		thisTransform = transform;
		halfScreenWidth = 9;
		maxSpeed = 0.15f;
		requestNuclearButtonEnabled = false;
		requestCounterButtonEnabled = false;
	}

	public virtual void Update()
	{
		if (isAlive && Simulator.state == Simulator.STATE_PLAYING)
		{
			UpdateMovement();
			UpdatePow();
		}
	}

	public virtual void UpdateMovement()
	{
		if (Input.GetKey("right"))
		{
			// Keyboard speed is 3 × currentSpeed units per second: 5.4 normally and 9.18 with the
			// speed pickup.
			transform.Translate(Vector3.right * 3 * currentSpeed * Time.deltaTime);
		}

		if (Input.GetKey("left"))
		{
			transform.Translate((Vector3.right * -1) * 3 * currentSpeed * Time.deltaTime);
		}

		// The accelerometer term is not multiplied by deltaTime, so it applies per frame, and its
		// sign is inverted.
		transform.Translate(new Vector3(-Accelerometer.GetAccForceX() * currentSpeed, 0, 0));
		// Clamping runs after both inputs, so their combined move cannot leave the range
		// -halfScreenWidth to halfScreenWidth.
		if (!(transform.position.x >= -halfScreenWidth))
		{
			Vector3 position = transform.position;
			position.x = -halfScreenWidth;
			transform.position = position;
		}

		if (!(transform.position.x <= halfScreenWidth))
		{
			Vector3 position = transform.position;
			position.x = halfScreenWidth;
			transform.position = position;
		}
	}

	public virtual void UpdatePow()
	{
		if (powOnCharge)
		{
			// The post-increment compares the old count. Starting from 0, the flag clears on the
			// 752nd call, when the old value 751 exceeds 750.
			if (currentTimeCharge++ > maxTimeCharge)
			{
				currentTimeCharge = 0;
				powOnCharge = false;
			}
		}

		if (powOnSpeed)
		{
			if (currentTimeSpeed++ > maxTimeSpeed)
			{
				currentTimeSpeed = 0;
				powOnSpeed = false;
				currentSpeed = speedNormal;
			}
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (isAlive)
		{
			if (collision.gameObject.tag == "pow")
			{
				PowManager powManager = (PowManager) collision.gameObject.GetComponent("PowManager");
				EffectManager.PlaySound(SoundsLibrary.POWER_UP);
				if (powManager.powType == PowManager.TYPE_SPEED)
				{
					// Another speed pickup restarts the timer instead of stacking.
					powOnSpeed = true;
					currentTimeSpeed = 0;
					currentSpeed = speedOnPow;
				}
				else if (powManager.powType == PowManager.TYPE_LIFE)
				{
					GameManager.currentLifes++;
				}
				else if (powManager.powType == PowManager.TYPE_NUCLEAR)
				{
					requestNuclearButtonEnabled = true;
					GameManager.currentNuclears = GameManager.currentNuclears + 2;
				}

				Debug.Log("recibo impacto con pow " + powManager.powType);
				// Destroying the pickup stops it from triggering again.
				UnityEngine.Object.Destroy(collision.gameObject);
			}
			else if (collision.gameObject.tag == "submarine")
			{
				// The ship takes the hit at the submarine's position, then the submarine takes one
				// at the ship's position.
				ReceivingImpact(collision.gameObject.transform.position);
				Submarine submarine = (Submarine) collision.gameObject.GetComponent("Submarine");
				submarine.ReceivingImpact(transform.position.x, transform.position.y);
			}
		}
	}

	public virtual bool IsOnSpeedPow()
	{
		return powOnSpeed;
	}

	public virtual bool IsOnChargePow()
	{
		return powOnCharge;
	}

	public virtual void ReceivingImpact(Vector3 impactLocation)
	{
		if (isAlive)
		{
			// The pre-increment against a limit of 4 spawns smoke only on the first three hits.
			// The count resets only in Start.
			if (++numOfSmokes < maxNumOfSmokes)
			{
				GameObject smoke = UnityEngine.Object.Instantiate(effectSmoke, new Vector3(impactLocation.x, impactLocation.y - 0.2f, impactLocation.z), transform.rotation);
				smoke.transform.parent = transform;
			}

			// The pre-decrement spends the life before testing it. With 2 lives, the first hit
			// leaves 1 and shows damage, and the next leaves 0 and kills the ship.
			if (--GameManager.currentLifes > 0)
			{
				GameObject damage = UnityEngine.Object.Instantiate(effectDamage, new Vector3(impactLocation.x, impactLocation.y + 2f, impactLocation.z - 1), transform.rotation);
				damage.transform.parent = transform;
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_SHIP_DAMAGE);
			}
			else
			{
				UnityEngine.Object.Instantiate(effectDeath, new Vector3(transform.position.x, impactLocation.y, impactLocation.z), transform.rotation);
				UnityEngine.Object.Instantiate(effectDeath, new Vector3(transform.position.x + 1.1f, impactLocation.y + 3, impactLocation.z), transform.rotation);
				UnityEngine.Object.Instantiate(effectDeath, new Vector3(transform.position.x - 1, impactLocation.y + 1, impactLocation.z), transform.rotation);
				UnityEngine.Object.Instantiate(effectDeath, new Vector3(transform.position.x + 0, impactLocation.y + 0, impactLocation.z), transform.rotation);
				UnityEngine.Object.Instantiate(effectDeath, new Vector3(transform.position.x + 1.5f, impactLocation.y - 1, impactLocation.z), transform.rotation);
				simulator.ShipDeath();
				isAlive = false;
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_SHIP_DEATH);
			}
		}
	}

	public virtual void Main()
	{
	}
}
