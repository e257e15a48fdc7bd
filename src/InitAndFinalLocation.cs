/*
 * Slides this object from a start to an end screen position, converting both through CustomTools
 * in Start and then lerping each frame with a growing factor.
 */
using System;
using UnityEngine;

[Serializable]
public class InitAndFinalLocation : MonoBehaviour
{
	public Vector2 initLocation;

	public Vector2 finalLocation;

	private float offset;

	private float speedInOut;

	public InitAndFinalLocation()
	{
		this.speedInOut = 0.5f;
	}

	public virtual void Start()
	{
		initLocation.x = CustomTools.GetScreenWidthPos(initLocation.x);
		initLocation.y = CustomTools.GetScreenHeightPos(initLocation.y);
		finalLocation.x = CustomTools.GetScreenWidthPos(finalLocation.x);
		finalLocation.y = CustomTools.GetScreenHeightPos(finalLocation.y);
		this.transform.position = initLocation;
	}

	public virtual void Update()
	{
		if (initLocation != finalLocation)
		{
			initLocation = Math.Vector2Lerp(initLocation, finalLocation, offset);
			this.transform.position = initLocation;
			// The factor goes 0, 0.5, then 1, so the object is halfway on the second frame and on
			// finalLocation by the third, after which the else branch resets offset.
			offset += speedInOut;
		}
		else
		{
			offset = 0f;
		}
	}

	public virtual void Main()
	{
	}
}
