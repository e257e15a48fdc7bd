/*
 * A trigger zone that reacts only to objects tagged "submarine". On contact it looks up the
 * object's Submarine component and calls its ReceivingImpact three times in a row.
 */
using System;
using Boo.Lang;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MineNuclearExplosion : MonoBehaviour
{
	public MineNuclearExplosion()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "submarine")
		{
			Submarine submarine = (Submarine) collision.gameObject.GetComponent("Submarine");
			// Each call passes the submarine's own x and y position, not this object's position.
			submarine.ReceivingImpact(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y);
			submarine.ReceivingImpact(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y);
			submarine.ReceivingImpact(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y);
		}
	}

	public virtual void Main()
	{
	}
}
