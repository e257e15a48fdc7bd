/*
 * Handles trigger hits for projectiles, mines and charges, choosing a sound, an explosion effect
 * and what to destroy from this object's flags and tag and the other collider's tag. isEnemyWeapon
 * selects between two rule sets: enemy weapons react to the surface, the ship, counters and
 * nuclear blasts, and the others react to the seabed, submarines and, for charges, nuclear mines
 * and missiles. Start measures the renderer height once so the water splash can be placed above
 * the object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ImpactManagerForComplex : MonoBehaviour
{
	public GameObject effectExplosion;

	public GameObject effectExplosionWater;

	public GameObject shockWave;

	public bool isEnemyWeapon;

	public bool isNuclearMissile;

	public GameObject effectExplosionBig;

	public Transform target;

	private float height;

	public ImpactManagerForComplex()
	{
	}

	public virtual void Start()
	{
		if (target != null)
		{
			// Needs a Renderer on target, or on this object when target is null; bounds spanning y
			// 2 to 5 give a height of 3.
			this.height = target.GetComponent<Renderer>().bounds.max.y - target.GetComponent<Renderer>().bounds.min.y;
		}
		else
		{
			this.height = this.transform.GetComponent<Renderer>().bounds.max.y - this.transform.GetComponent<Renderer>().bounds.min.y;
		}
	}

	public virtual void ReceivingImpact()
	{
		// Destroy takes effect at the end of the frame, so code after these calls still runs with
		// this object's transform.
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void ReceivingImpactBig()
	{
		UnityEngine.Object.Instantiate(this.effectExplosionBig, this.transform.position, Quaternion.identity);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void ReceivingShipImpact()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void ReceivingImpactWater()
	{
		// Spawns the splash one object-height above the current position with this object's
		// rotation; it doesn't destroy anything itself.
		UnityEngine.Object.Instantiate(this.effectExplosionWater, new Vector3(this.transform.position.x, this.transform.position.y + this.height, this.transform.position.z), this.transform.rotation);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (this.isEnemyWeapon)
		{
			if (collision.gameObject.tag == "surface")
			{
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_WATER_SURFACE);
				this.ReceivingImpactWater();
				// Nuclear missiles survive the surface hit; all other enemy weapons are removed.
				if (!this.isNuclearMissile)
				{
					UnityEngine.Object.Destroy(this.gameObject);
				}
			}
			else
			{
				if (collision.gameObject.tag == "ship")
				{
					// Ship hits count only while playing; in any other state the weapon passes
					// through.
					if (Simulator.state == Simulator.STATE_PLAYING)
					{
						this.ReceivingShipImpact();
						Ship ship = (Ship)collision.gameObject.GetComponent("Ship");
						ship.ReceivingImpact(this.transform.position);
					}
				}
				else
				{
					// A non-nuclear weapon and the counter destroy each other and the count of
					// effective counters rises; a nuclear weapon touching a counter falls through
					// to the blast check and is ignored.
					if (!this.isNuclearMissile && collision.gameObject.tag == "counter")
					{
						Simulator.COUNTER_EFFECTIVE++;
						EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
						this.ReceivingImpact();
						UnityEngine.Object.Destroy(collision.gameObject);
					}
					else
					{
						if (collision.gameObject.tag == "exp_mine_nuclear" || collision.gameObject.tag == "exp_missile_nuclear")
						{
							EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
							this.ReceivingImpact();
						}
					}
				}
			}
		}
		else
		{
			if (collision.gameObject.tag == "seabed")
			{
				this.ReceivingImpact();
				// The nuclear mine only gets a different sound here; it is removed without the big
				// explosion effect.
				if (this.tag == "mine_nuclear")
				{
					EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
				}
				else
				{
					EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
				}
			}
			else
			{
				Submarine submarine;
				ImpactManagerForComplex impactManagerForComplex;
				if (collision.gameObject.tag == "submarine")
				{
					submarine = (Submarine)collision.gameObject.GetComponent("Submarine");
					// Dead submarines are ignored, so a projectile passes through a sinking wreck.
					if (submarine.IsAlive())
					{
						if (this.tag == "missile_nuclear")
						{
							// A nuclear missile spawns the big explosion, while other weapons are
							// just removed; both pass the impact x and y to the submarine.
							this.ReceivingImpactBig();
							EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
							submarine.ReceivingImpact(this.transform.position.x, this.transform.position.y);
						}
						else
						{
							this.ReceivingImpact();
							EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
							submarine.ReceivingImpact(this.transform.position.x, this.transform.position.y);
						}
					}
				}
				else
				{
					if (this.tag == "charge")
					{
						// A charge sets off a nuclear mine with the big explosion but only removes
						// a nuclear missile.
						if (collision.gameObject.tag == "mine_nuclear")
						{
							EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
							this.ReceivingImpact();
							impactManagerForComplex = (ImpactManagerForComplex)collision.gameObject.GetComponent("ImpactManagerForComplex");
							impactManagerForComplex.ReceivingImpactBig();
						}
						else
						{
							if (collision.gameObject.tag == "missile_nuclear")
							{
								EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
								this.ReceivingImpact();
								impactManagerForComplex = (ImpactManagerForComplex)collision.gameObject.GetComponent("ImpactManagerForComplex");
								impactManagerForComplex.ReceivingImpact();
							}
						}
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
