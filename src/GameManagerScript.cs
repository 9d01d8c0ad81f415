using UnityEngine;

/// <summary>
/// CLASS NAME : GameManagerScript
/// 
/// DESCRIPTION : This class deals with the game rules throughout Game lifetime.
/// - Starting and resetting a game.
/// - Counting hits and points.
/// - Spawning the red object and its bonus.
/// - Spare life and instructions.
/// </summary>
public class GameManagerScript : MonoBehaviour {

	public static GameManagerScript instance;

	public GameObject first;	//tap instruction, shown on the first game
	public GameObject third;	//x2 score instruction, shown by the score manager class
	public GameObject redObjectPrefab;	//red object spawned on every 10th hit
	public GameObject redObjectContainer;	//red objects are parented under it
	public GameObject lifeObject;	//spare life icon

	private int tapCounter;	//hits on the moon in this game
	private int pointsCounter;	//points of this game
	private float redObjectTimer;	//time the red objects have lived unharmed

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// 30 extra points for every 10 s that a red object lives unharmed
	/// </summary>
	void Update () {

		if(UIMAnagerScript.instance.GameOver.activeSelf || !isRedObjectActive()) {
			return;
		}
		redObjectTimer += Time.deltaTime;

		if(redObjectTimer >= 10) {
			redObjectTimer -= 10;
			ScoreManagerScript.instance.addExtraThirtyPoints();
			incrementpointsCounter(30);
		}
	}

	private bool isRedObjectActive () {

		foreach(Transform redObject in redObjectContainer.transform) {
			if(redObject.gameObject.activeSelf) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// This function starts a game, called from the UI manager class
	/// </summary>
	public void intialLizeGame () {

		UIMAnagerScript.instance.MainMenu.SetActive(false);
		UIMAnagerScript.instance.GamePlay.SetActive(true);

		if(!DataManagerScript.instance.isInitialInstructionSHown()) {	//tap instruction only on the first game
			first.SetActive(true);
			DataManagerScript.instance.setInitialInstructionShown(true);
		}
		MoonScript.instace.startGame();
	}

	/// <summary>
	/// This function resets the game values, when a new game is being played
	/// </summary>
	public void resetAllValues () {

		tapCounter = 0;
		pointsCounter = 0;
		redObjectTimer = 0;
		MoonScript.instace.missileScriptRef.resetArrow();
		lifeObject.SetActive(false);

		foreach(Transform redObject in redObjectContainer.transform) {
			Destroy(redObject.gameObject);
		}
		UIMAnagerScript.instance.GameOver.SetActive(false);
	}

	/// <summary>
	/// Counts a hit on the moon; every 10th hit spawns a red object and returns true
	/// </summary>
	public bool incrementTapCounter () {

		tapCounter++;

		if(tapCounter % 10 == 0) {
			Instantiate(redObjectPrefab);	//the red object places itself at the moon
			return true;
		}
		return false;
	}

	public int getTapCounter () {
		return tapCounter;
	}

	/// <summary>
	/// Adds the points; each time they pass another 100 the player gets a spare life, if none is held
	/// </summary>
	public void incrementpointsCounter (int points) {

		int hundredsBefore = pointsCounter / 100;
		pointsCounter += points;
		PlaneScript missile = MoonScript.instace.missileScriptRef;

		if(pointsCounter / 100 > hundredsBefore && missile.life == 0) {
			missile.life = 1;
			lifeObject.SetActive(true);
		}
	}

	public void disableLife () {	//called when the spare life is used up
		lifeObject.SetActive(false);
	}

	public void hideInstructions () {
		first.SetActive(false);
		third.SetActive(false);
	}

	public GameObject getRedObject () {
		return redObjectContainer;
	}

	public int getCurrentScore () {
		return pointsCounter;
	}

	public int getAverageScore () {	//points per hit
		return tapCounter == 0 ? 0 : pointsCounter / tapCounter;
	}
}
