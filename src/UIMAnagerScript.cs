/*
 * Runs the game's screens and settings toggles. Start sets frame rate, time scale and screen
 * sleep, shows the main menu and syncs the toggle sprites. If no persistent TrackSetter object
 * exists, Start creates one and reloads scene 0. Pausing slides the Pause panel into view and
 * freezes time 0.6 s later; resume and replay cancel that pending freeze. Game over may show an
 * interstitial, then counts the displayed score up to current plus average score and saves a new
 * high score.
 */
using UnityEngine;
using System.Collections;

public class UIMAnagerScript : MonoBehaviour {

	public GameObject MainMenu;
	public GameObject GamePlay;
	public GameObject Pause;
	public GameObject GameOver;
	public GameObject tracksetterPrefeb;

	private GameObject currentObject;
	public GameObject isHighScore;
	public GameObject soundOnSprite;
	public GameObject soundOffSprite;
	public GameObject animationOnSprite;
	public GameObject animaitionOffSprite;
	public GameObject instructionOnSprite;
	public GameObject instructionOffSprite;

	public PlaneScript arrowScriptRef;
	public TextMesh avgScore;
	public TextMesh yourScore;

	private int currentCounter;
	private int totalScore;
	/// <summary>
	/// Static, so it survives the scene reload. It is incremented in Awake and decremented just
	/// before the forced reload in Start.
	/// </summary>
	static int InstanceUI;
	/// <summary>
	/// Static so the interstitial cycle continues across scene reloads.
	/// </summary>
	static int AdCount;

	/// <summary>
	/// Points to the most recently awoken instance and is set again in Start.
	/// </summary>
	public static UIMAnagerScript instance = null;

	void Awake()
	{
		InstanceUI++;
		instance = this;
	}

	// Use this for initialization
	void Start () {

		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		instance = this;
		showMainMenu();
		setSprites();
		// Only the first load finds no TrackSetter. The created one is kept by DontDestroyOnLoad,
		// so after LoadLevel(0) this Find succeeds and the scene is not reloaded again.
		if(GameObject.Find("TrackSetter") == null )
		{
			GameObject track = (GameObject) Instantiate(tracksetterPrefeb);
			track.name = "TrackSetter";
			DontDestroyOnLoad(track);
			Debug.Log ("reloading scene coz no tracksetter");
			InstanceUI--;
			Application.LoadLevel(0);
		}
		else
		{
			print("not reseting scene coz of tracksetter");
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Escape quits from the main menu and reloads the scene from game over. In any other state
		// it does nothing.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log ("escape pressed");
			if(MainMenu.activeSelf)
			{
				Application.Quit();
			}
			else if(GameOver.activeSelf){
			
				Application.LoadLevel(0);
			}
		}

	}

	public void showMainMenu()
	{
		// Only the panel stored in currentObject is hidden here. Pause and GameOver are switched
		// on directly elsewhere and are not tracked.
		if(currentObject)
		{
			currentObject.SetActive(false);
		}
			
			currentObject =MainMenu;
			currentObject.SetActive(true);
		// Once the initial instructions have been shown, the instruction toggle displays its off
		// sprite.
		if(DataManagerScript.instance.isInitialInstructionSHown())
		{
			
			instructionOnSprite.SetActive(false);
			instructionOffSprite.SetActive(true);
		}

	}

	public void startGame()
	{
		SoundManagerScript.instance.playGamePlayMusic();
		GameManagerScript.instance.intialLizeGame();
	}

	public void gameOver()
	{
		// Incremented before the reachability check, so offline game overs still advance the
		// cycle.
		AdCount++;
		
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			// Ad counter cycles 1..4: an interstitial shows on the 2nd and 4th game over, then it
			// resets. While offline the counter still rises, so past 4 the next online game over
			// shows one and resets it.
			if(AdCount ==2)
			{
				GoogleMobileAdsDemoScript.instance.ShowInterstitial();
			}
			else if(AdCount >= 4)
			{
				AdCount=0;
				GoogleMobileAdsDemoScript.instance.ShowInterstitial();
			}	
		}
		MoonScript.instace.applyGameOverAction();
		GameManagerScript.instance.hideInstructions();
		fillDataGameOver();
		ScoreManagerScript.instance.disableScoreMultiplier();
		GameOver.SetActive(true);

	}

	public void pauseGame()
	{
		
		if(!Pause.activeSelf)
		{
			Pause.SetActive(true);
			// The first pause places the panel 7 units up, so the -7 tween slides it into view.
			// Later pauses find it already raised by resume's +7.
			Pause.transform.position += new Vector3(0,7,0);
		}
		iTween.MoveAdd(Pause,new Vector3(0,-7,0),0.5f);
		// The delay is a little longer than the 0.5 s tween, so the slide can finish before time
		// is frozen.
		Invoke("setTimeScaleZero",0.6f);
	}

	private void setTimeScaleZero()
	{
		Time.timeScale =0;
	}

	public void resumeGame()
	{
		CancelInvoke("setTimeScaleZero");	//a pause under 0.6 s ago must not freeze time after this
		Time.timeScale =1;
		iTween.MoveAdd(Pause,new Vector3(0,7,0),0.5f);
		MoonScript.instace.checkForAnimationChangeOnResume();
	}

	public void fillDataGameOver()
	{
		// Example: a current score of 12 and an average of 30 give a total of 42. The text shows
		// 12, then after 2 s it counts up to 42, one point per 0.05 s.
		currentCounter=GameManagerScript.instance.getCurrentScore();
		avgScore.text = string.Empty+GameManagerScript.instance.getAverageScore();
		totalScore =GameManagerScript.instance.getCurrentScore()+GameManagerScript.instance.getAverageScore();
		Invoke("startCoroutineToIncrementScore",2.0f);
		yourScore.text = string.Empty+currentCounter;
		if(totalScore > DataManagerScript.instance.getHighScore())
		{
			
			DataManagerScript.instance.setHighScore(totalScore);
			isHighScore.SetActive(true);
		}
		else
			isHighScore.SetActive(false);
		GameOver.SetActive(true);
	}

	private void startCoroutineToIncrementScore()
	{
		StartCoroutine(coroutineToIncrementScore());
	}

	/// <summary>
	/// Each step starts a fresh coroutine rather than looping. The last step snaps the counter and
	/// text to the total.
	/// </summary>
	IEnumerator coroutineToIncrementScore()
	{
		yield return new WaitForSeconds(0.05f);
		if(currentCounter < totalScore){
			currentCounter++;
			yourScore.text = string.Empty+currentCounter;
			StartCoroutine(coroutineToIncrementScore());
		}
		else
		{
			currentCounter = totalScore;
			yourScore.text = string.Empty+totalScore;
		}
	}

	private void setSprites()
	{
		if(DataManagerScript.instance.getSoundValue())
		{
			soundOnSprite.SetActive(true);
			soundOffSprite.SetActive(false);
		}
		else
		{
			soundOffSprite.SetActive(true);
			soundOnSprite.SetActive(false);
	
		}
		if(DataManagerScript.instance.getSingingValue())
		{
			animationOnSprite.SetActive(true);
			animaitionOffSprite.SetActive(false);
		}
		else
		{
			animationOnSprite.SetActive(false);
			animaitionOffSprite.SetActive(true);
		}
	}

	/// <summary>
	/// Updates both the stored setting and the live sound manager, then redraws the sprites from
	/// the stored value.
	/// </summary>
	public void switchSoundValue()
	{
		if(DataManagerScript.instance.getSoundValue())
		{
			DataManagerScript.instance.setSoundValue(false);
			SoundManagerScript.instance.setSoundValue(false);
		}
		else
		{
			DataManagerScript.instance.setSoundValue(true);
			SoundManagerScript.instance.setSoundValue(true);
		}
		Debug.Log ("Here to set sound value");
		setSprites();
	}

	public void switchAnimationValue()
	{
		if(DataManagerScript.instance.getSingingValue())
		{
			DataManagerScript.instance.setSingingValue(false);
		}
		else
		{
			DataManagerScript.instance.setSingingValue(true);
		}
		setSprites();
	}

	/// <summary>
	/// Raises the Pause panel, resets the game, cancels any pending freeze and restores normal
	/// time.
	/// </summary>
	public void replayGame()
	{
		iTween.MoveAdd(Pause,new Vector3(0,7,0),0.5f);
		GameManagerScript.instance.resetAllValues();
		MoonScript.instace.startGame();
		CancelInvoke("setTimeScaleZero");
		Time.timeScale = 1;
	}

	public void activateInstruction()
	{
		// Clearing the stored instruction data lets the instructions show again, and the sprites
		// switch to match.
		DataManagerScript.instance.resetAllInstructionData();
		instructionOnSprite.SetActive(true);
		instructionOffSprite.SetActive(false);
	}

}
