/*
 * Spins the object every frame and, after timeStopTorque seconds, disables itself, which stops
 * Update and so stops the spin.
 */
using UnityEngine;

[System.Serializable]
public class Addtorque : MonoBehaviour
{
	public  float torqueX;
	public  float torqueY;
	public  float torqueZ;
	public  float timeStopTorque;
	private  Transform thisTransform;
	
	public Addtorque ()
	{
		torqueY = 30000;
	}
	
	virtual public void Start ()
	{
		thisTransform = transform;
		// A timeStopTorque of zero or less keeps the object spinning for good.
		if (!(timeStopTorque <= 0))Invoke("Disable", timeStopTorque);
	}

	virtual public void Update ()
	{
		thisTransform.Rotate(new  Vector3 (torqueX * Time.deltaTime, torqueY * Time.deltaTime, torqueZ * Time.deltaTime));
	}

	virtual public void Disable ()
	{
		enabled = false;
	}

	virtual public void Main ()
	{
	}
}
