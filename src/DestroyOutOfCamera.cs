/*
 * Destroys its GameObject timeLife seconds after Start. When bonusAccount is set, it first resets
 * Simulator's bonus score to 0 and clears its perfect flag.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOutOfCamera : MonoBehaviour
{
	public  float timeLife;
	public  bool  bonusAccount;
	
	public DestroyOutOfCamera ()
	{
		timeLife = 1;
	}
	
	virtual public void Start ()
	{
		Invoke("DestroyObject",timeLife);
	}

	virtual public void DestroyObject ()
	{
		if(gameObject){
			if(bonusAccount){
				Simulator.SCORE_BONUS = 0;
				Simulator.IS_PERFECT = false;
			}
			GameObject.Destroy(gameObject);
		}
	}

	virtual public void Main ()
	{
	}
}
