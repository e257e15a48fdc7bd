/*
 * Drives an enemy submarine that cruises sideways, turns at the side bounds and tilts up or down
 * through coroutines that later ease its rotation back to level. Hits come in through
 * ReceivingImpact, which counts down hit points, adds score to Simulator, spawns effects and, on
 * the last hit, marks it dead. Once dead, Update makes it drift at half speed while sinking and
 * spinning. Touching an object tagged "surface" destroys it and updates Simulator's counters.
 * Motion state lives in flags that the coroutines set and clear, and a parent SquadronManager, if
 * present, is told about bound crossings and shootdowns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Submarine : MonoBehaviour
{


	/// <summary>
	/// Set by CheckChangeDirection and SetDirection; it picks the drift direction after death and
	/// the target yaw in Stabilize (0 for right, 180 for left).
	/// </summary>
	public int currentDirection = GameManager.DIRECTION_RIGHT; 
	
	public float currentSpeed;
	public float sinkSpeed;
	/// <summary>
	/// Number of hits the submarine withstands; Start copies it into currentEndured, which
	/// ReceivingImpact counts down.
	/// </summary>
	public float endured;
	
	public GameObject effectSmoke;
	public GameObject effectExplosion;
	public GameObject effectExplosionWater;
	public GameObject effectExplosionEndured;
	
	public bool isBoss;
	public TextMesh scoreUp;
	
	/// <summary>
	/// Read only by NextPlaneGoingDown, so it must be assigned before that is called.
	/// </summary>
	public Submarine nextPlane = null;
	
	/// <summary>
	/// Degrees per call in UpdateGoDownUp, not scaled by deltaTime.
	/// </summary>
	private float angleToGoingUpDown = 0.1f;

	private bool allowChangeDir;
	public bool allowLoopingV = true;
	public bool allowLoopingH = true;
	public bool allowVerticalMovement = true;
	
	private Transform thisTransform;
	private float prevScaleX;//prev scale in x of simulator plane
	private bool isAlive;
	private float submarineHalfHeight;
	private float submarineHalfWidth;
	private float currentEndured;
	private int sinkRotation;
	private bool onHLooping;//on horizontal looping
	private bool onVLooping;//on vertical looping 
	
	private float speedHLooping;
	private float speedVLooping;//looping speed
	private float speedGoingUpDown;
	
	/// <summary>
	/// Set once the pitch passes 180 degrees, so a later low angle marks the end of a full turn
	/// rather than its start.
	/// </summary>
	private bool loopingLastStep;
	private bool isGoingDown;
	private bool isGoingUp;

	private SquadronManager squadron;
	/// <summary>
	/// Captured in Start; LaunchGoUpDown compares the current height against it to choose up or
	/// down.
	/// </summary>
	private float initialY;
	
	void Start () 
	{   
		// A boss gains extra hits with the level before the copy into currentEndured, so its
		// health ratio starts at 1.
		if(isBoss){
			endured += GameManager.currentLevel / 50;
			currentEndured = endured;
			GraphicsInterface.bossHealth = 1;
		}else
			currentEndured = endured;
		allowChangeDir = false;
		isAlive = true;
		thisTransform = transform;
		prevScaleX = thisTransform.localScale.x;
		submarineHalfHeight = 2;
		submarineHalfWidth = 2;
		sinkRotation = (Random.Range (0,10) <= 5)? -4 : 4;
		currentSpeed += (GameManager.currentLevel)/100;
		
		onHLooping = false;
		onVLooping = false;
		
		speedHLooping = 400;
		speedVLooping = 150;
		speedGoingUpDown = 10;
		
		loopingLastStep = false;
		isGoingDown = false;
		isGoingUp = false;
		
		// squadron stays null without a SquadronManager on the parent, and every squadron call
		// below is then skipped.
		if(transform.parent != null)
			squadron = (SquadronManager) transform.parent.GetComponent(typeof(SquadronManager));
		
		initialY = transform.position.y;
	}
	
	void Update() 
	{	
		if(Simulator.SHIP_ALIVE && Simulator.state == Simulator.STATE_PLAYING){
			if(isAlive){
				// Moves along local right; because CheckChangeDirection sets yaw to 180 when
				// heading left, one positive speed serves both directions.
				thisTransform.Translate(Vector3.right * currentSpeed * Time.deltaTime);
				CheckChangeDirection();
				if(Simulator.bigBomb && Simulator.bigBomb)
					ReceivingImpact(this.transform.position.x, this.transform.position.y);
				
				// Above BOUND_TOP the nose is tipped down, below a height of 7 it is tipped up.
				float positionY = this.transform.position.y;
				if(positionY > Simulator.BOUND_TOP)
					StartCoroutine(LaunchGoDown());
				else if(positionY < 7)
					StartCoroutine(LaunchGoUp());
			}else{
				if(currentDirection == GameManager.DIRECTION_LEFT){
					thisTransform.position = new Vector3(thisTransform.position.x - (currentSpeed/2) * Time.deltaTime, thisTransform.position.y, thisTransform.position.z);
				}else if(currentDirection == GameManager.DIRECTION_RIGHT){
					thisTransform.position = new Vector3(thisTransform.position.x + (currentSpeed/2) * Time.deltaTime, thisTransform.position.y, thisTransform.position.z);
				}
				RotationWhenNotAlive();
			}
		}else if(!isAlive){
			if(currentDirection == GameManager.DIRECTION_LEFT){
				thisTransform.position = new Vector3(thisTransform.position.x - (currentSpeed/2) * Time.deltaTime, thisTransform.position.y, thisTransform.position.z);
			}else if(currentDirection == GameManager.DIRECTION_RIGHT){
				thisTransform.position = new Vector3(thisTransform.position.x + (currentSpeed/2) * Time.deltaTime, thisTransform.position.y, thisTransform.position.z);
			}
			RotationWhenNotAlive();
		}
	
		// Depth is forced to 0 every frame, undoing any z drift from rotations and translation.
		thisTransform.position = new Vector3(this.transform.position.x,this.transform.position.y,0);
	}
	
	/// <summary>
	/// Sinks at sinkSpeed units per second; the pitch rate is 30 times sinkSpeed, plus a fixed 10
	/// degrees per second roll.
	/// </summary>
	public void RotationWhenNotAlive(){
		thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y - sinkSpeed * Time.deltaTime, thisTransform.position.z);
		thisTransform.Rotate(Vector3.left * Time.deltaTime * 30 * sinkSpeed);
		thisTransform.Rotate(-Vector3.forward * Time.deltaTime * 10);
	}
	
	/// <summary>
	/// Pitches around x; once past 180 degrees and back under 200, it ends the loop and starts
	/// Stabilize with no wait.
	/// </summary>
	public void UpdateLooping(){
		if(onHLooping){
			transform.Rotate(Vector3.right * Time.deltaTime * speedHLooping);
			
			if(loopingLastStep){
				if(transform.localEulerAngles.x < 200f){
					StartCoroutine("Stabilize", 0);				
					onHLooping = false;
					loopingLastStep = false;
				}
			}
			
			if(transform.localEulerAngles.x > 180f){
				loopingLastStep = true;
			}
		}
	}
	public void UpdateGoDownUp(){
		if(isGoingDown){
			transform.Rotate(Vector3.forward * -angleToGoingUpDown);
		}
		else if(isGoingUp){
			transform.Rotate(Vector3.forward * angleToGoingUpDown);
		}
	}
	
	/// <summary>
	/// Runs on every frame the submarine is still past a bound; AllowTricks is sent only while it
	/// is inside the vertical bounds.
	/// </summary>
	public void CheckChangeDirection(){
		if (thisTransform.position.x > Simulator.BOUND_RIGHT) {
			currentDirection = GameManager.DIRECTION_LEFT;
			Vector3 currentRotation = transform.localEulerAngles;
			currentRotation.y = 180;
			transform.localEulerAngles = currentRotation;
			if(squadron != null)
				if(IsOnBounds())
					squadron.AllowTricks();
		}else if (thisTransform.position.x < Simulator.BOUND_LEFT) {
			currentDirection = GameManager.DIRECTION_RIGHT;
			Vector3 currentRotation = transform.localEulerAngles;
			currentRotation.y = 0;
			transform.localEulerAngles = currentRotation;
			if(squadron != null)
				if(IsOnBounds())
					squadron.AllowTricks();
		}
	}
	
	public bool IsOnBounds(){
		// Both limits are strict, so a submarine exactly on a bound counts as outside.
		return thisTransform.position.y < Simulator.BOUND_TOP && thisTransform.position.y > Simulator.BOUND_BOTTOM;
	}
	
	/// <summary>
	/// Facing is flipped by scale sign: left keeps the stored scale, right negates it.
	/// </summary>
	public void SetMirror(){
		if(currentDirection == GameManager.DIRECTION_LEFT){
			thisTransform.localScale = new Vector3(prevScaleX,thisTransform.localScale.y,thisTransform.localScale.z);
		}else if(currentDirection == GameManager.DIRECTION_RIGHT){
			thisTransform.localScale = new Vector3(-prevScaleX,thisTransform.localScale.y,thisTransform.localScale.z);
		}
	}
	
	public void SetDirection()
	{
		// Heads toward the centre: positive x goes left, and x exactly 0 goes right.
		if (thisTransform.position.x > 0){
			currentDirection = GameManager.DIRECTION_LEFT;
		}else{
			currentDirection = GameManager.DIRECTION_RIGHT;
		}
	}

	public void OnBecameVisible(){
		allowChangeDir = true;
	}
	
	public void OnBecameInvisible(){
		if(allowChangeDir){
			allowChangeDir = false;
		}
	}
	public bool IsAlive() {
		return isAlive;
	}
	
	/// <summary>
	/// Each call removes one hit. For example, with endured 3 on a non-boss, the first hit leaves 2
	/// and adds smoke, the second leaves 1 with no smoke, and the third leaves 0, kills it and adds
	/// SCORE_SUBMARINE. For a boss with endured 6, the first hit leaves 5, adds SCORE_BOSS times
	/// SCORE_BONUS and sets bossHealth to 5/6.
	/// </summary>
	public void ReceivingImpact(float locationX, float locationY){
		if(isAlive){
			Vector3 explosionLocation = new Vector3(locationX,locationY,-1);
			int scoreToAdd = 0;
			currentEndured-=1;
			if(isBoss && currentEndured > 0){
				Simulator.desireScore += Simulator.SCORE_BOSS * Simulator.SCORE_BONUS;
				scoreToAdd = Simulator.SCORE_BOSS;
				GraphicsInterface.bossHealth = (currentEndured/endured);
			}
			if(currentEndured <= 0){
				currentEndured = 0;
				isAlive = false;
				if(isBoss){
					Simulator.desireScore += 4 * Simulator.SCORE_BOSS;
					GraphicsInterface.bossHealth = 0;
					scoreToAdd = 4 * Simulator.SCORE_BOSS;
				}else{
					Simulator.desireScore += Simulator.SCORE_SUBMARINE;
					scoreToAdd = Simulator.SCORE_SUBMARINE;
				}
				Instantiate(effectExplosion, explosionLocation, transform.rotation);
				
				if(squadron != null)
					squadron.PlaneShotDown(this);
				// Halts any tilt, loop or stabilize coroutine, so only the dead branch of Update
				// moves it from now on.
				StopAllCoroutines ();
			}else{
				if(effectExplosionEndured != null){
					explosionLocation.y = explosionLocation.y - 0.5f;
					Instantiate(effectExplosionEndured, explosionLocation, transform.rotation);
				}
				
				// Smoke appears on the first hit and whenever the remaining hits are a multiple of
				// 3; it is parented so it follows the hull.
				if(currentEndured == (endured-1) || currentEndured % 3 == 0){
                    GameObject smoke = Instantiate(effectSmoke, explosionLocation, transform.rotation);
					smoke.transform.parent = transform;
                }
			}
		}
	}
	
	public void DestroyObject(){
		// Each destroyed submarine counts as defeated and leaves the active count.
		Simulator.SUBMARINES_DEFEATED++;
		Simulator.SUBMARINES_ACTIVES--;
		Destroy(this.gameObject);
	}
	
	public void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "surface"){
			Instantiate(effectExplosionWater, this.transform.position, transform.rotation);
			EffectManager.PlaySound(SoundsLibrary.EXPLOSION_WATER_SURFACE);
			// Cancels pending Invoke calls such as the delayed GoUp before the object is
			// destroyed.
			this.CancelInvoke();
			
			DestroyObject();
		}
	}
	
	public void GoRight(){
		transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	public void GoLeft(){
		transform.localEulerAngles = new Vector3(0,180,0);
	}
	
	/// <summary>
	/// The delayed GoUp is scheduled even when the submarine was already going down.
	/// </summary>
	public void GoDown(){
		if(this != null && !isGoingDown){
			isGoingUp = false;
			isGoingDown = true;
		}
		Invoke("GoUp", 1.5f);
	}
	
	/// <summary>
	/// Levels out 1.5 seconds after turning upward.
	/// </summary>
	public void GoUp(){
		if(this != null &&!isGoingUp){
			isGoingDown = false;
			isGoingUp = true;
			StartCoroutine("Stabilize", 1.5f);
		}
	}
	
	/// <summary>
	/// After waitTime, clears all motion flags and steps each Euler angle 5 degrees per frame
	/// toward 0 or the direction's yaw, snapping once within 11. For example, x=30 goes 25, 20, 15,
	/// 10, then snaps to 0.
	/// </summary>
	IEnumerator Stabilize(float waitTime){
		if(isAlive){
			yield return new WaitForSeconds(waitTime);
			if(this != null){
				isGoingDown = false;
				onHLooping = false;
				onVLooping = false;
				isGoingUp = false;
				
				float desireY = 0;
				if(currentDirection == GameManager.DIRECTION_RIGHT)
					desireY = 0;
				else if(currentDirection == GameManager.DIRECTION_LEFT)
					desireY = 180;
				
				float currentX = transform.localEulerAngles.x;
				float currentY = transform.localEulerAngles.y;
				float currentZ = transform.localEulerAngles.z;
				
				float minDist = 11;
				float speed = 5;
				
				while(true){
					if(isAlive){
						if(currentX != 0){
							if(Mathf.Abs(currentX) < minDist)
								currentX = 0;
							else
								if(currentX > 0)
									currentX -= speed;
								else if(currentX < 0)
									currentX += speed;
						}
						if(currentY != desireY){
							if(Mathf.Abs(currentY-desireY) < minDist)
								currentY = desireY;
							else
								if(currentY > desireY)
									currentY -= speed;
								else if(currentY < desireY)
									currentY += speed;
						}
						if(currentZ != 0){
							if(Mathf.Abs(currentZ) < minDist)
								currentZ = 0;
							else
								if(currentZ > 0)
									currentZ -= speed;
								else if(currentZ < 0)
									currentZ += speed;
						}
						
						transform.localEulerAngles = new Vector3(currentX,currentY,currentZ);
						yield return null;
					}
					// The loop exits only when all three angles sit exactly on their targets,
					// which the snapping guarantees.
					if(currentX == 0 && currentY == desireY && currentZ == 0)
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Passes the dive on to the next submarine in the chain.
	/// </summary>
	public void NextPlaneGoingDown(){
		if(this != null)
			nextPlane.GoDown();
	}
	
	/// <summary>
	/// Pitches around x at speedHLooping degrees per second. After passing 180 and dropping below
	/// it again, it resets pitch and depth directly instead of calling Stabilize.
	/// </summary>
	public IEnumerator LaunchHLooping(){
		if(Simulator.state == Simulator.STATE_PLAYING){
			if(allowLoopingH && this != null && isAlive && !onHLooping){
				onHLooping = true;
				
				while(true){
					if(this != null && this.gameObject != null){
						transform.Rotate(Vector3.right * Time.deltaTime * speedHLooping);
						
						if(loopingLastStep){
							if(transform.localEulerAngles.x < 180f){
								onHLooping = false;
								loopingLastStep = false;
								
								Vector3 resetPosition = transform.position;
								resetPosition.z = 0;
								transform.position = resetPosition;
								
								Vector3 resetRotation = transform.localEulerAngles;
								resetRotation.x = 0;
								transform.localEulerAngles = resetRotation;
							}
						}
						
						if(transform.localEulerAngles.x > 180f){
							loopingLastStep = true;
						}
						yield return null;
					}else
						yield break;
					if(!onHLooping)
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Rolls around world z at speedVLooping degrees per second, so a full loop takes about 2.4
	/// seconds at 150. It then restores the starting height and zero depth.
	/// </summary>
	public IEnumerator LaunchVLooping(){
		if(Simulator.state == Simulator.STATE_PLAYING){
			if(allowLoopingV && this != null && isAlive && !onVLooping){
				onVLooping = true;
				
				float currentZAngle = 0f;
				float prevY = transform.position.y;
				
				while(true){
					if(this != null && this.gameObject != null){
						Vector3 newAngles = transform.eulerAngles;
						currentZAngle += speedVLooping * Time.deltaTime;
						newAngles.z = currentZAngle;
						if(newAngles.z > 360){
							newAngles.z = 0;
							onVLooping = false;
							
							Vector3 resetPosition = transform.position;
							resetPosition.z = 0;
							resetPosition.y = prevY;
							transform.position = resetPosition;
						}
						transform.eulerAngles = newAngles;
						yield return null;
					}else
						yield break;
					if(!onVLooping)
						break;
				}
			}
		}
	}
	
	/// <summary>
	/// Ignored while a tilt is running; at initialY or above it dives, below it climbs.
	/// </summary>
	public void LaunchGoUpDown(){
		if(isAlive)
			if(!isGoingDown && !isGoingUp){
				float currY = transform.position.y;
				if(currY == initialY){
					StartCoroutine(LaunchGoDown());
				}else{
					if(currY < initialY)
						StartCoroutine(LaunchGoUp());
					else
						StartCoroutine(LaunchGoDown());
				}
			}
	}
	
	/// <summary>
	/// Raises z at speedGoingUpDown degrees per second, about one second to pass 10 degrees, then
	/// hands over to StabilizeZ.
	/// </summary>
	public IEnumerator LaunchGoUp(){
		if(allowVerticalMovement)
			if(isAlive){
				isGoingUp = true;
				
				float currentZAngle = 0f;
				
				while(true){
					if(this != null && this.gameObject != null){	
						Vector3 newAngles = transform.eulerAngles;
						currentZAngle += speedGoingUpDown * Time.deltaTime;
						newAngles.z = currentZAngle; 
						if(newAngles.z > 10){
							isGoingUp = false;
							StartCoroutine(StabilizeZ());
						}
						transform.eulerAngles = newAngles;
						yield return null;
					}else
						yield break;
					if(!isGoingUp)
						break;
				}
			}
	}
	
	/// <summary>
	/// Mirror of LaunchGoUp with a negative angle, ending past -10 degrees.
	/// </summary>
	public IEnumerator LaunchGoDown(){
		if(allowVerticalMovement)
			if(isAlive){
				isGoingDown = true;
				
				float currentZAngle = 0f;
				
				while(true){
					if(this != null && this.gameObject != null){	
						Vector3 newAngles = transform.eulerAngles;
						currentZAngle -= speedGoingUpDown * Time.deltaTime;
						newAngles.z = currentZAngle; 
						if(newAngles.z < -10){
							isGoingDown = false;
							StartCoroutine(StabilizeZ());
						}
						transform.eulerAngles = newAngles;
						yield return null;
					}else
						yield break;
					if(!isGoingDown)
						break;
				}
			}
	}
	
	public bool IsOnHLooping(){
		return onHLooping;
	}
	
	public bool IsGoingDown(){
		return isGoingDown;
	}
	
	/// <summary>
	/// localEulerAngles reports z in 0..360, so a dive tilt reads near 350. Because 360-350 is
	/// smaller than 350, it climbs at 20 degrees per second to 360 and wraps to 0. A climb tilt
	/// just over 10 is under 11 and snaps to 0 at once.
	/// </summary>
	public IEnumerator StabilizeZ(){
		if(isAlive)
			if(this != null){
				float currentX = transform.localEulerAngles.x;
				float currentY = transform.localEulerAngles.y;
				float currentZ = transform.localEulerAngles.z;
						
				float minDist = 11;
				float speed = 20;
				
				while(true){
					if(this != null && this.gameObject != null){
						if(isAlive){
							if(currentZ != 0){
								if(Mathf.Abs(currentZ) < minDist)
									currentZ = 0;
								else
									if(currentZ > 0){
										if((360 - currentZ) < currentZ){
											currentZ += (speed * Time.deltaTime);
											if(currentZ >= 360)
												currentZ = 0;
										}else{
											currentZ -= (speed * Time.deltaTime);
											if(currentZ < 0)
												currentZ = 0;
										}
									}
									else if(currentZ < 0){
										currentZ += (speed * Time.deltaTime);
										if(currentZ > 0)
											currentZ = 0;
									}
							}
							transform.localEulerAngles = new Vector3(currentX,currentY,currentZ);
							yield return null;
						}
					}else
						yield break;
					if(currentZ == 0)
						break;
				}
			}
	}
}
