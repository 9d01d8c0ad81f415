using UnityEngine;

/// <summary>
/// CLASS NAME : MoonScript
/// 
/// DESCRIPTION : This class deals with all the moon activities throughout Game lifetime.
/// - Moving of moon.
/// - Rebounding of moon on a colliision.
/// </summary>
public class MoonScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so any script reading it from its own Start may see null depending on
	/// execution order.
	/// </summary>
	public static MoonScript instace;
	public  GameObject particle;	//Refrence to the moon's particle system
	/// <summary>
	/// Reapplied to the rigidbody every frame by Update, so changing this field is how the moon's
	/// direction and speed change.
	/// </summary>
	public  Vector2 appliedForceVelocity;	//Member variable for storing the current forece / velocity in which the moon is moving
	public  Sprite opendEyeMoonSprite;	//Sprite of the moon with eyes open

	private int forceMultiplierX = 1;	//will help in manging the X direction in which the moon will be moving
	private int forceMultiplierY = 1;	//will help in manging the Y direction in which the moon will be moving
	/// <summary>
	/// Overwritten by resetGame (1.9) and applyGameOverAction (0.1), so this inspector default only
	/// lasts until the first reset.
	/// </summary>
	public float forceValue = 250;	//Default/initial foring value of the moon
	/// <summary>
	/// Lower spread for the randomized axis after a wall bounce, e.g. with forceValue 1.9 the range
	/// starts at 1.5.
	/// </summary>
	private float minMinus =0.4f;	//constant
	/// <summary>
	/// Upper spread for the randomized axis, e.g. with forceValue 1.9 the range ends at 2.9.
	/// </summary>
	private float maxPlus =1.0f;	//constant

	public Animator moonAnimator;	//animator for running all the animations attached to the Moon object

	public GameObject touchmanagerobject;	//Reference to the touchmanager object
	public PlaneScript missileScriptRef;	//Reference to the plane script class

	public GameObject SmokeParticle;	//Reference to the smoke partilce reference

	void Start(){
		instace = this;
	}

	/// <summary>
	/// Velocity is forced each frame instead of relying on physics, so collisions never change
	/// speed by themselves; only the bounce handlers do.
	/// </summary>
	void Update () {

		// Kinematic means the moon is paused after a hit or before start, and its velocity is held
		// at zero.
		if(!GetComponent<Rigidbody2D>().isKinematic) {	//if rigidbody is not kinematic then the moon have to move, hence apply an velocity to its rigidbody
			GetComponent<Rigidbody2D>().velocity = appliedForceVelocity;
		}
		else {	//else make the moons velocity zero
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
	}
	/// <summary>
	/// This function is called from the game manager
	/// 
	/// - It opens the eys of the moon,
	/// - resets the game values,
	/// - starts the moving of moon after a period of time
	/// </summary>
	public void startGame(){	//called from the game manager class

		// Reset runs first so the moon is centered and kinematic before the delayed startMoving
		// turns physics back on.
		resetGame();
		moonAnimator.SetInteger("AnimationNumber",2);	//play the scale down animation
		// The string must match the method name exactly, because Invoke looks it up by name at
		// runtime.
		Invoke("startMoving",1.5f);	//start moving after specific amount of delay
	}
	/// <summary>
	/// This function opens all the eyes of the moon
	/// 
	/// calles method to add fording in the moon to start moving
	/// enables players to start throwing the missile on the moon
	/// </summary>
	private void startMoving(){

		GetComponent<SpriteRenderer>().sprite = opendEyeMoonSprite;
		Debug.Log("start moving called and rigidbody made kinamatic false");
		// Touch is enabled only once the moon actually moves, so missiles cannot be fired during
		// the intro animation.
		missileScriptRef.isTouchAllowed = true;
		addRandomForce();	//Move the moon in a random direction
	}

	/// <summary>
	/// This function gives the moon a random force (direction)
	/// 
	/// plays the singing animation of the moon
	/// </summary>
	/// 
	private void addRandomForce(){

		Debug.Log("add random force");

		// Random.Range with ints excludes the upper bound, so 1..3 is drawn and only 2 flips the
		// sign, giving one chance in three.
		if(Random.Range(1,4) == 2) {	//1 in 3 chances of being -ve
			forceMultiplierX = -1;
		} else {
			forceMultiplierX = 1;
		}

		if(Random.Range(1,4) == 2) {	//1 in 3 chances of being -ve
			forceMultiplierY = -1;
		} else {
			forceMultiplierY = 1;
		}

		GetComponent<Rigidbody2D>().isKinematic = false;	//calling wake ap anyway does that as well
		GetComponent<Rigidbody2D>().WakeUp();	//make the rigidbody awake and kinematic false

		// Speed is the same on both axes, so the start direction is always one of four diagonals,
		// e.g. forceValue 1.9 gives (±1.9, ±1.9).
		appliedForceVelocity = new Vector2( (forceValue * forceMultiplierX),(forceValue * forceMultiplierY));//add velocity accordingly to the moon rigidbody

		playBossSingingAnimation();
	}
	/// <summary>
	/// this function is fired whrn the moon collides with an other object
	/// 
	/// Stops the moon from moving wen it is hit by the missile
	/// 
	/// - increments tap counter
	/// - play boss annoyed animation
	/// - if permitted it plays the red object animation
	/// </summary>
	 void OnCollisionEnter2D(Collision2D collidingObject){

		// Missile hits return early so the boundary checks below never run for a missile.
		if(collidingObject.transform.CompareTag("Missile")) {

			// The smoke is parented to the moon so it follows the moon until it ends by itself.
			GameObject smoke = Instantiate(SmokeParticle, new Vector3(transform.position.x , transform.position.y -1 , transform.position.z) , transform.rotation) as GameObject;
			smoke.transform.parent = transform;
			// Deactivating the missile lets TouchManager fire again, since it only fires while the
			// missile is inactive.
			collidingObject.gameObject.SetActive(false);

			stopMovingOnHit();

			// incrementTapCounter decides whether this hit spawns the red object; only the boss
			// hit sound plays otherwise.
			if(GameManagerScript.instance.incrementTapCounter()) {	//if it should play the counter play the special animation
				playRedObjectGenerationAnimation();

			} else {	//else simply play the animations
				SoundManagerScript.instance.playBossHitSound();	//play boss hit sound
				playRandomBossAnnoyedAniamation();
			}

			return;
		}
		/// <summary>
		/// If compared name is bottom then change the directional movement of myself
		/// </summary>
		if((collidingObject.transform.name).Equals("Bottom")) {

			// Bottom wall: keep the current horizontal direction and send the moon upward.
			if(appliedForceVelocity.x > 0) {

				forceMultiplierX =1;
				forceMultiplierY = 1;
			} else {

				forceMultiplierX =-1;
				forceMultiplierY = 1;
			}

			// The axis facing the wall gets a random speed so the path does not repeat, e.g.
			// forceValue 1.9 gives a Y speed from 1.5 to 2.9.
			appliedForceVelocity = new Vector2((forceValue  *  forceMultiplierX),(Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierY));	//assign appropriate new forece (velocity)

		/// <summary>
		/// If compared name is Top then change the directional movement of myself
		/// </summary>
		} else if((collidingObject.transform.name).Equals("Top")) {

			// Top wall: keep the horizontal direction and send the moon downward.
			if(appliedForceVelocity.x > 0) {

				forceMultiplierX =1;
				forceMultiplierY = -1;
			} else {

				forceMultiplierX =-1;
				forceMultiplierY = -1;
			}

			appliedForceVelocity = new Vector2((forceValue  *  forceMultiplierX),(Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierY));	//assign appropriate new forece (velocity)

		/// <summary>
		/// If compared name is left then change the directional movement of myself
		/// </summary>
		} else if((collidingObject.transform.name).Equals("Left")) {	//if left we have to go in right direction

			// Left wall: keep the vertical direction and send the moon right, with the X speed
			// randomized.
			if(appliedForceVelocity.y > 0) {

				forceMultiplierX =1;
				forceMultiplierY = 1;
			} else {

				forceMultiplierX =1;
				forceMultiplierY = -1;
			}

			appliedForceVelocity = new Vector2((Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierX),(forceValue  *  forceMultiplierY));		//assign appropriate new forece (velocity)
		/// <summary>
		/// If compared name is Right then change the directional movement of myself
		/// </summary>
		} else if((collidingObject.transform.name).Equals("Right")) {

			// Right wall: keep the vertical direction and send the moon left, with the X speed
			// randomized.
			if(appliedForceVelocity.y > 0) {

				forceMultiplierX =-1;
				forceMultiplierY = 1;
			} else {

				forceMultiplierX =-1;
				forceMultiplierY = -1;
			}

			appliedForceVelocity = new Vector2((Random.Range(forceValue - minMinus , forceValue + maxPlus)  *  forceMultiplierX),(forceValue  *  forceMultiplierY));	//assign appropriate new forece (velocity)
		}
	}
	/// <summary>
	/// This function is called wen game is over.
	/// 
	/// - reduces the speed of the moon
	/// - plays teasing animation
	/// </summary>
	public void applyGameOverAction(){

		// Only affects velocities built later, on the next bounce or random force; the current
		// velocity keeps its speed until then.
		forceValue = 0.1f;
		playBossTeasingAnimation();
	}
	/// <summary>
	/// This function stops the moonfrom moving
	/// 
	/// - plays the big part in the collision
	/// - updates the score game manager class
	/// - hides the touch mnager class
	/// - stops moon movement by setting rigidbody as kinematic
	/// - calls the method to start moving again
	/// </summary>
	private void stopMovingOnHit(){

		// Toggling off then on restarts the particle effect from the beginning for every hit.
		particle.SetActive(false);
		particle.SetActive(true);

		// Score depends on the moon's height at the moment of the hit, so it is read before
		// anything moves the moon.
		ScoreManagerScript.instance.calculateScore(gameObject.transform.position.y);	//refrence to the score manager class to update score texts
		touchmanagerobject.SetActive(false);	//stop users from touching screen
		// The moon is frozen for one second, and Update also zeroes its velocity while kinematic.
		GetComponent<Rigidbody2D>().isKinematic = true; //stops the rigidbidy from moving, hence the object is stopped
		Invoke("moveAgain",1f);
	}
	/// <summary>
	/// This function starts the moon moving again
	/// 
	/// - perofrms the moving task
	/// - turns on the touch manger class
	/// - plays singing animation
	/// </summary>
	private void moveAgain(){

		Debug.Log("move again called and rigidbody made kinamatic false");
		// Setting kinematic false before addRandomForce, which sets it again, keeps the order the
		// same as in startMoving.
		GetComponent<Rigidbody2D>().isKinematic = false;	//calling this method itself calls the wakeup function
		GetComponent<Rigidbody2D>().WakeUp();	//to be sure that the body is awake and kinematic is false
		addRandomForce();
		touchmanagerobject.SetActive(true);
		playBossSingingAnimation();
	}
	/// <summary>
	/// Checks the animation of the moon depending upon sound being allowed of not
	/// </summary>
	public void checkForAnimationChangeOnResume() {

		// 3 and 7 are the two singing variants, with and without sound; it is replayed so the
		// variant follows the sound setting after resume.
		if(moonAnimator.GetInteger("AnimationNumber") == 3 || moonAnimator.GetInteger("AnimationNumber") == 7) {	//if singing animation is on
			playBossSingingAnimation();	//fetch the singing animation again
		}
	}
	/// <summary>
	/// These functions intercat with the animator to play animations
	/// </summary>
	public void playEyesOpenAnimation() {
		moonAnimator.SetInteger("AnimationNumber",1);	//value 1 is fir open eys animations
	}
	
	public void playScaleDownAnimation() {
		moonAnimator.SetInteger("AnimationNumber",2);	//value 2 os for scaling of the moon and setting the moon at the center
	}
	
	public void playBossSingingAnimation() {
		
		// These state numbers must match the transitions defined in the animator controller.
		if(DataManagerScript.instance.getSingingValue()) {	//if singing value is true play animation with sound, otherwise play the animation without sound
			moonAnimator.SetInteger("AnimationNumber",3);
		} else {
			moonAnimator.SetInteger("AnimationNumber",7);
		}
	}

	private void playRandomBossAnnoyedAniamation(){

		// Every seventh tap plays the angry animation instead of the annoyed one; a tap count of 0
		// also counts as a multiple.
		if(GameManagerScript.instance.getTapCounter() % 7 != 0){	//if not multiple of 7 the play normal annyoed animatio otherwise play angry animation
			playAnnoyedAnimation1();
		} else {
			playAngryAnimation();
		}
	}

	private void playRedObjectGenerationAnimation() {

		SoundManagerScript.instance.playDevilPopupSound();
		moonAnimator.SetInteger("AnimationNumber",8);
	}

	public void playAngryAnimation() {
		
		moonAnimator.SetInteger("AnimationNumber",4);
	}

	private void playAnnoyedAnimation1() {

		moonAnimator.SetInteger("AnimationNumber",6);
	}
	
	public void playBossTeasingAnimation() {
		
		moonAnimator.SetInteger("AnimationNumber",5);
	}

	/// <summary>
	/// This function resets the game
	/// 
	/// - resets the force value
	/// - set the moon position back to the center
	/// - sets the moons rigidbody as kinematic
	/// - resets all the game manager values
	/// - resets score and lables with initial values
	/// </summary>
	public void resetGame(){	//ical from the game manager class

		GetComponent<Rigidbody2D>().isKinematic = true;
		// Start position is fixed in world units, and z -1 keeps the moon's depth order against
		// the other sprites.
		transform.position = new Vector3( 0 , 1.163489f , -1);
		// This value, not the inspector default, is the speed used during play.
		forceValue = 1.9f;
		GameManagerScript.instance.resetAllValues();	//reference to the game manager class

		// Checked because ScoreManagerScript sets its instance in its own Start, which may not
		// have run on the first reset.
		if(ScoreManagerScript.instance){
			ScoreManagerScript.instance.resetScoreaAndLabels();	//reference to the scoremanager class
		}
	}
}
