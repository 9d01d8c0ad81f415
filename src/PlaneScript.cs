using UnityEngine;

/// <summary>
/// CLASS NAME : PlaneScript
/// 
/// DESCRIPTION : This class deals with all the plane activities throughout Game lifetime.
/// - Moving of Missile.
/// - Moving eye pupils.
/// </summary>
public class PlaneScript : MonoBehaviour {

	internal bool isTouchAllowed;	//decides wherether touch is enabled or disabled
	public int life = 0;	//if the player has a life, missing the moon costs that life instead of ending the game
	public GameObject PlaneParticle;

	void Start () {}
	
	void Update () {

		// Any time scale other than 1, such as pause at 0, freezes missile movement because it
		// moves per frame, not per second.
		if(!isTouchAllowed || (Time.timeScale != 1))
			return;

		if(gameObject.activeSelf) {

			// Until y 8 the missile climbs a fixed 0.15 units per frame, so its speed depends on
			// the frame rate.
			if(transform.position.y < 8.0f) {
				
				if(TouchManager.Missilelaunched)
				{
					TouchManager.Missilelaunched = false;
				}
				
				EyesFollowScript.instance.MoveEyesWithPosition(transform.position);
				transform.Translate(0,0.15f,0);

			} else if(life == 0) {	//if plane life has ended till the top

				SoundManagerScript.instance.stopPlyingSound();
				SoundManagerScript.instance.playMissLaughSound();
				gameObject.SetActive(false);
				UIMAnagerScript.instance.gameOver();
				gameObject.SetActive(false);
				isTouchAllowed = false;
				return;
			
			} else if(life == 1) {	//if player has life then dont game over

				Debug.Log("You Have A life");
				// A spare life absorbs one miss and is used up; the life value 1 is the only one
				// treated as spare.
				GameManagerScript.instance.disableLife();
				gameObject.SetActive(false);
				life = 0;

				return;
			}
		}
	}
	/// <summary>
	/// Resets all values according in the arrow, making sure they are same as when we have started the game
	/// </summary>
	public void resetArrow() {

		gameObject.SetActive(false);
		life = 0;
		isTouchAllowed = true;
	}

	/// <summary>
	/// Recenters the eyes whenever the missile is hidden, whether it hit or missed.
	/// </summary>
	void OnDisable () {

		EyesFollowScript.instance.MoveEyeToCenter();
	}
}
