/*
 * An empty component: Start, Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class CanvasBossInfoController : MonoBehaviour
{
	virtual public void Start ()
	{
	}

	virtual public void Update ()
	{
	}

	virtual public void Main ()
	{
	}
}
