/*
 * Spawns the projectile prefab from this launcher point after init seconds and then every rate
 * seconds, but only while the parent submarine and the ship are alive and play is running.
 */
using System;
using UnityEngine;

[Serializable]
public class Launcher : MonoBehaviour
{
	public GameObject @object;

	public float rate;

	public float init;

	private Submarine submarine;

	public Launcher()
	{
	}

	public virtual void Start()
	{
		this.InvokeRepeating("Launch", init, rate);
		// The parent transform must carry a Submarine component.
		this.submarine = (Submarine)this.transform.parent.GetComponent("Submarine");
	}

	public virtual void Launch()
	{
		if (submarine.IsAlive() && Simulator.SHIP_ALIVE && Simulator.state == Simulator.STATE_PLAYING)
		{
			// Range(0, 100) returns 0 to 99, so at level 0 a roll of 51 to 99 fires, 49 chances in
			// 100; higher levels raise the threshold.
			if (UnityEngine.Random.Range(0, 100) > 50 + GameManager.currentLevel / 10)
			{
				UnityEngine.Object.Instantiate(this.@object, this.transform.position, this.@object.transform.rotation);
				if (this.@object.transform.tag == "missile_nuclear")
				{
					EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
