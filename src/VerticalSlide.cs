/*
 * Moves the object up or down by currentSpeed units each frame and flips the direction every
 * timeToChangeDirection seconds, so it oscillates between two heights.
 */
using UnityEngine;
using System;

[Serializable]
public class VerticalSlide : MonoBehaviour {
	public int currentDirection;
	public float timeToChangeDirection;
	public float currentSpeed;

	public VerticalSlide(){
		currentDirection = GameManager.DIRECTION_UP;
		timeToChangeDirection = 4.0f;
		currentSpeed = 0.01f;
	}
	public void Start(){
		// timeToChangeDirection is read only here, so changing it after Start leaves the interval
		// as it was; the zero delay flips UP to DOWN right away.
		InvokeRepeating("ChangeDirection", 0, timeToChangeDirection);
	}

	public void Update () {
		if(currentDirection == GameManager.DIRECTION_UP) {
			transform.position += new Vector3(0, currentSpeed, 0);
		} else if(currentDirection == GameManager.DIRECTION_DOWN) {
			transform.position -= new Vector3(0, currentSpeed, 0);
		}
	}

	public void ChangeDirection(){
		if(currentDirection == GameManager.DIRECTION_UP){
			currentDirection = GameManager.DIRECTION_DOWN;
		} else if (currentDirection == GameManager.DIRECTION_DOWN){
			currentDirection = GameManager.DIRECTION_UP;
		}

	}

	public void OnCollisionEnter(Collision collision){
	
	}
}
