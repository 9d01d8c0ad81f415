using UnityEngine;
using System.Collections;
/// <summary>
/// CLASS NAME : RedObjectScript
/// 
/// DESCRIPTION : This class deals with all the red object activities throughout Game lifetime.
/// - Moving of the red object.
/// - OnTouch lose life.
/// </summary>
public class RedObjectScript : MonoBehaviour {
	
	public Vector2 appliedForceVelocity;	//the member variable which stores the current velocity

	/// <summary>
	/// Changed only through setNewSpeed; multiplied by 2 for the start direction and by 1 after
	/// bounces.
	/// </summary>
	private float forceValue = 1.7f;
	private int forceMultiplierX = 1;
	private int forceMultiplierY = 1;
	private float minMinus =0.4f;
	private float maxPlus =1.5f;

	void Start () {

		setInitialAnimation();	//sets the initial position and starts the animations
	}
	void Update () {
	}
	/// <summary>
	/// This function sets the initila position of ted object according to the xz plane
	/// 
	/// this function is performed due to the fact that the red object is to be shown in front of the body of the giant
	/// </summary>
	void setInitialAnimation() {	//setting the position relative to the moon
		
		// Both branches are the same, so the 1-in-2 draw has no effect on placement.
		if(Random.Range(1,3) == 2) {
			transform.eulerAngles = new Vector3(0,0,0);
			// Placed just below the moon's center, 0.9 further along z, relative to the moon at
			// spawn time.
			transform.position = MoonScript.instace.gameObject.transform.position + new Vector3(0,-0.23f,0.9f);	//setting relative to the moon position
		} else {	//1 in 2 chances
			transform.eulerAngles = new Vector3(0,0,0);			
			transform.position = MoonScript.instace.gameObject.transform.position + new Vector3(0,-0.23f,0.9f);				
		}
	
		// Waits one second so the spawn animation plays before the bounds check and the movement
		// start.
		Invoke("checkIfInBoundry",1);	//cehck if the object is in perfect boundry else bring it back to the proper boundry
	}
	/// <summary>
	/// This function checkers if the red object is in boundry or noty according to the XY plane
	/// if not, it adjusts position that it is in the boundry
	/// </summary>
	void checkIfInBoundry() {

		// World X of the right screen edge; the left edge is taken as its negative, which holds
		// only for a camera centered at x 0.
		float  screenWidth = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;	//according to the display size calculate the width and the height
		float  screenHeight = Camera.main.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y;
		Vector3 properPosition = transform.position;	//will store the proper position coordinates
		
		if(transform.position.x > screenWidth) {	//if the position exceeds screen => assign the screen width as it should
			
			// Only the axis that is out of bounds is changed; the other axis and z are kept.
			properPosition.x  = screenWidth;
		}
		else if(transform.position.x < (screenWidth * -1)) {
			
			properPosition.x = (screenWidth * -1);
		}
		
		if(transform.position.y > screenHeight) {	//if the position exceeds screen => assign the screen height as it should
		
			properPosition.y  = screenHeight;
		}
		else if(transform.position.y < (screenHeight * -1)) {
				
			properPosition.y = (screenHeight * -1);
		}

		if(properPosition != transform.position) {	//if proper position is not the position then the object is coming out of the boundry

			Debug.Log("position was not proper");

			iTween.MoveTo(this.gameObject, properPosition, 1);
			// Movement starts after the one-second tween, so the tween and the physics velocity
			// never drive the object together.
			Invoke("startMoving",1);

		} else {

			Debug.Log("first moving to proper position");

			startMoving();
		}
	}
	/// <summary>
	/// This function actually makes the red object so that it starts moving
	/// resets all the animations
	/// plays angry animations
	/// assigns parent
	/// gives a random postion to the red object moving in the screen
	/// </summary>
	public void startMoving(){

		// Re-parented under the spawner's container, detaching it from wherever it was created.
		transform.parent = GameManagerScript.instance.getRedObject().transform;	//reference to the game manger class for having the proper refrence to the parent object
		
		transform.eulerAngles = Vector3.zero;	//set all angle values as zero
		GetComponent<Rigidbody2D>().fixedAngle = true;	//dont rotate the object using rigidbody
		
		GetComponent<Animator>().SetInteger("AnimationNumber",1);	//play simple animation
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().WakeUp();
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;	//resetting velocity value
		// Started by name so it can also be stopped by name; StopAllCoroutines on a missile hit
		// ends it.
		StartCoroutine("playAngryAnimation");	//play angry animation after a random delay
		addRandomForce();
	}
	/// <summary>
	/// this function plays the angry animation
	/// </summary>
	IEnumerator playAngryAnimation() {
		
		// Integer Range excludes the top, so each wait is 1 or 2 whole seconds.
		yield return new WaitForSeconds(Random.Range(1,3));
		
		GetComponent<Animator>().SetInteger("AnimationNumber",3);	//angry animation
		
		yield return new WaitForSeconds(Random.Range(1,3));
		
		playSimpleAnimation();	//after an angry animation play a normal animation
	}
	/// <summary>
	/// this function plays simple animation on the red object with intervals
	/// </summary>
	void playSimpleAnimation() {
		
		GetComponent<Animator>().SetInteger("AnimationNumber",1);	//play the simple animation
		// Loops by starting a fresh coroutine each cycle, which only StopAllCoroutines or
		// disabling the object ends.
		StartCoroutine("playAngryAnimation");	//callit again for an continuous loop
	}
	/// <summary>
	/// This function adds a random direction velocity to the rigidbody of the red object
	/// 
	/// resets all value of the rigidbody
	/// </summary>
	private void addRandomForce(){

		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().WakeUp();
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;

		// One chance in three of a negative sign; the magnitude 2 makes the start speed twice
		// forceValue, e.g. 1.7 gives ±3.4.
		if(Random.Range(1,4) == 2) {	//1 in 3 chances of being -ve
			forceMultiplierX = -2;
		} else {
			forceMultiplierX = 2;
		}
		
		if(Random.Range(1,4) == 2) {	//1 in 3 chances of being -ve
			forceMultiplierY = -2;
		} else {
			forceMultiplierY = 2;
		}

		appliedForceVelocity = new Vector2( (forceValue * forceMultiplierX),(forceValue * forceMultiplierY));	//applying new force with correct direction

		GetComponent<Rigidbody2D>().velocity = appliedForceVelocity;	
	}
	/// <summary>
	/// This method is called on collision 
	/// 
	/// - checks if the collided object is tthe plane, if yes then end this red object
	/// </summary>
	void OnCollisionEnter2D(Collision2D collidingObject){
		
		if(collidingObject.transform.CompareTag("Missile")) {	//if colliding with missile

			// z -4 draws it in front of the moon during the destroy animation.
			transform.position = new Vector3(transform.position.x,transform.position.y,-4);	//set it onto of th moon
			transform.localScale = new Vector3(0.1f,0.1f,1f);	//set the scale back to normal
			StopAllCoroutines();
			GetComponent<Animator>().SetInteger("AnimationNumber",2);	//play the destroy animation

			SoundManagerScript.instance.playDevilLaughSound();	//play the devil laugh sound...

			// Assumes every object tagged Missile has a PlaneScript.
			if(collidingObject.gameObject.GetComponent<PlaneScript>().life == 0) {	//if the player has no life remaining , fire the gamover function

				collidingObject.gameObject.SetActive(false);
				// The delay lets the destroy animation and laugh play before the game over screen.
				Invoke("performGameOver",1.5f);
			} else {	//else just remove one life

				// A hit uses up the spare life exactly as a miss does.
				collidingObject.gameObject.GetComponent<PlaneScript>().life = 0;
				collidingObject.gameObject.SetActive(false);
				GameManagerScript.instance.disableLife();
				Invoke("setRedObjectDisable",1.5f);
			}

			return;
		}

		 
		/// <summary>
		/// When red object collides with the boundrys next, it also changes its direction accordingly.
		/// </summary>
		/// 
		if((collidingObject.transform.name).Equals("Bottom")) {	//if bottom then change x to +-  and  y to +

			// Bounces read the rigidbody's live velocity, unlike the moon, which reads its stored
			// field.
			if(GetComponent<Rigidbody2D>().velocity.x > 0) {

				forceMultiplierX =1;
				forceMultiplierY = 1;
			} else {

				forceMultiplierX =-1;
				forceMultiplierY = 1;
			}

			// After a bounce the speed drops to forceValue on one axis, half the starting speed,
			// with the other axis randomized.
			appliedForceVelocity = new Vector2((forceValue  *  forceMultiplierX),(Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierY));
		} 
		else if((collidingObject.transform.name).Equals("Top")) {	//if top then change x to +-  and  y to -

			if(GetComponent<Rigidbody2D>().velocity.x > 0) {

				forceMultiplierX =1;
				forceMultiplierY = -1;
			} else {

				forceMultiplierX =-1;
				forceMultiplierY = -1;
			}
			
			appliedForceVelocity = new Vector2((forceValue  *  forceMultiplierX),(Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierY));
		}
		else if((collidingObject.transform.name).Equals("Left")) {	//if left then change x to +  and  y to +-

			if(GetComponent<Rigidbody2D>().velocity.y > 0) {
				
				forceMultiplierX =1;
				forceMultiplierY = 1;
			} else {
				
				forceMultiplierX =1;
				forceMultiplierY = -1;
			}

			appliedForceVelocity = new Vector2((Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierX),(forceValue  *  forceMultiplierY));
		}
		else if((collidingObject.transform.name).Equals("Right")) {	//if right then change x to -  and  y to +-

			if(GetComponent<Rigidbody2D>().velocity.y > 0) {
				
				forceMultiplierX =-1;
				forceMultiplierY = 1;
			} else {
				
				forceMultiplierX =-1;
				forceMultiplierY = -1;
			}
			
			appliedForceVelocity = new Vector2((Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierX),(forceValue  *  forceMultiplierY));
		}

		// Also runs for objects that matched no wall, reapplying the last stored velocity.
		GetComponent<Rigidbody2D>().velocity = appliedForceVelocity;	//add new velocity
	}
	/// <summary>
	/// This method sends the player to gamovr after 1.5 seconds
	/// </summary>
	void performGameOver(){

		gameObject.SetActive(false);	//remove the red object

		UIMAnagerScript.instance.gameOver();	//proceed with the game over function
	}
	/// <summary>
	/// This function sives the new value of force vector thaat has been provided to it
	/// </summary>
	/// <param name="newForceValue">New force value.</param>
	public void setNewSpeed(float newForceValue){	//sets new speed of red object

		forceValue = newForceValue;
	}
	/// <summary>
	/// This function removes temporarily the red object, as we are calling it again from an update in its spawner
	/// </summary>
	private void setRedObjectDisable(){

		// Only deactivated, not destroyed, so the spawner can reuse it.
		gameObject.SetActive(false);	//remove temporarily to make another available a gain

	}}
