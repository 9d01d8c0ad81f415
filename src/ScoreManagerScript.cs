using UnityEngine;
using System.Collections;

/// <summary>
/// CLASS NAME : ScoreManagerScript
/// 
/// DESCRIPTION : This class deals with all the score functions and UI throughout Game lifetime.
/// </summary>
public class ScoreManagerScript : MonoBehaviour {

	public static ScoreManagerScript instance;

	public GameObject moonObject;	//reference to the moon object

	public TextMesh scoreTextMesh;	//total score text
	public TextMesh singleScore;	//the score that has just been won, this labels displays that 
	public TextMesh highScore;

	private float totalDistance;	//cacluated on actual screen size, the distance between te top and bottom box colliders
	private float topBoundryPositionY;	//same as above, but only topY value
	private float pointToScore10;	//points where 10 should be scored
	private float pointToScore1;	//points where 1 should be scored
	private float unitOfScore;		//value of my 1 unit of score, basically indicates the gap between two lines (from top boundry to bottom boundry) which are equal

	private int totalScore;	//the score that the user has actually got
	private int continuous10Counter;	//the score that increases for single score accumulation of 10s
	private int scoreCounter;	//the number that is being displayed in the score text, gradients of 0 to score
	private bool doubleScore;	//amounts to double score, instead of 10, 20 will be scored for a 10 pointer



	public GameObject scoreMultiplierObject;	//opoject reference with animation for displaying the score multiplier
	public GameObject HighScoreObj;

	private bool RunOnce = false;

	void Start () {

		RunOnce = true;
		instance = this;

		resetScoreaAndLabels();
	}

	void OnEnable() {
		GoogleMobileAdsDemoScript.instance.ShowBanner();
	}

	void OnDisable() {
		GoogleMobileAdsDemoScript.instance.HideBanner();
	}

	void Update () {}

	/// <summary>
	/// Called from touch manager class
	/// Sets the value of the center lines
	/// </summary>
	/// <param name="topBoundryPosition">Top boundry position.</param>
	/// <param name="bottomBoundryPosition">Bottom boundry position.</param>
	public void setDifference(float topBoundryPosition , float bottomBoundryPosition){	//this functions sets the value of the central lines

		// Assumes the top boundary is above the bottom one; otherwise the distance is negative and
		// the bands invert.
		totalDistance = (topBoundryPosition - bottomBoundryPosition);	//totaldistance (in y axis) between top and bottm boundry
		// The top 22% of the play height scores 10, e.g. top 5, bottom -5 gives a line at 2.8.
		pointToScore10 = (topBoundryPosition - (totalDistance * 0.22f));	//calculate points to score on the basis of top and bottom boundry
		// The 1-point line sits one moon radius plus 0.1 above the bottom, about the lowest point
		// the moon's center can reach.
		pointToScore1 = bottomBoundryPosition + moonObject.GetComponent<CircleCollider2D>().radius + 0.1f;
		
		float remaingYvalueUpper = pointToScore10 - pointToScore1;	//remaing y value that is upper, which should be broken in 8 equal parts
		// Eight equal bands cover scores 9 down to 2, e.g. from 2.8 down to -4.4 each band is 0.9
		// tall.
		unitOfScore = remaingYvalueUpper / 8;	//unit length / y distance calculation
		topBoundryPositionY = pointToScore10;
		// Assigns only the parameter, so it has no effect outside this method.
		bottomBoundryPosition = pointToScore1;

	}
	/// <summary>
	/// Sets the other lines, not used right now
	/// </summary>
	private void setOtherLines() {

		float linePositionY = topBoundryPositionY;	//y pos of each line in turn
		for(int i=9 ;i >1;i--) {	//from uoper y to bottom y
			linePositionY = linePositionY - unitOfScore;	
		}
	}
	/// <summary>
	/// hides the instructions
	/// </summary>
	private void hideInstructions() {
		GameManagerScript.instance.hideInstructions();
	}
	/// <summary>
	/// Calculates the score, after hit of th moon
	/// Different conditions for different results
	/// double score condition
	/// </summary>
	public void calculateScore(float receivedMoonPosition) {
		
		int pointCounter = 0;
		float point = 0;

		// Must be the same value compared to the 10 line in setDifference, or the bands shift.
		if(receivedMoonPosition >= pointToScore10) {	//if moon in 10 score region

			pointCounter =10;

			if(!DataManagerScript.instance.istenMultiplierInstructionShown()) {	//if instruction not shonw uptill now
				
				DataManagerScript.instance.settenMultiplierInstructionShown(true);
				GameManagerScript.instance.third.SetActive(true);
				Invoke("hideInstructions",5f);
			}
			
			// Doubling is checked before the streak counter rises, so the third 10 in a row scores
			// 10, and only later ones score 20.
			if(doubleScore) {	//the double score feature
				pointCounter *= 2;
			}

			continuous10Counter++;	//increse number of 10 hit
			
			if(continuous10Counter >= 3){	//hit 3 times in 10 region switch on the score multiplier

				scoreMultiplierObject.GetComponent<Animator>().SetInteger("AnimationNumber",1);	//show animation for x2 score enabled
				doubleScore = true;	//enable feature
			}
		} else {
		
			continuous10Counter = 0;	//reset the continuous number asit breaks on other score hits

			if(receivedMoonPosition <= pointToScore1) {	//if moon in 1 region

				pointCounter = 1;

			} else {
				
				point = pointToScore10;	//if in 9 to 2
				
				// Walks down one band at a time from the 10 line; the first band the position is
				// at or above gives the score, e.g. one band below gives 9.
				for (int i=9;i>1;i--) {
					
					point = point - unitOfScore;	//subtracting remainign points
					
					if(receivedMoonPosition >= point) {	//if receivenmoon pos > the subracted point , break since the range is found
						pointCounter=i;
						break;
					}
				}


			}
			
			// The first non-10 hit after a streak is still doubled, then doubling ends.
			if(doubleScore) {	//if points lower than 10 are hit break the double score feature
				
				pointCounter *= 2;
				scoreMultiplierObject.GetComponent<Animator>().SetInteger("AnimationNumber",0);	//remove the x2 logo animation, disable double score
				doubleScore = false;
			}
		}

		totalScore += pointCounter;	//pass the value to total score
		updateTexts(pointCounter);	//update the texts
		GameManagerScript.instance.incrementpointsCounter(pointCounter);	//send it to the gamemanager class to manger game features
	}

	/// <summary>
	/// This function adds random score mainly when the red object is hit
	/// </summary>
	/// <param name="score">Score.</param>
	public void addScore(int score){	//called via the redobject class

		totalScore += score;	//simply add source to the total score
		updateTexts(score);
	}

	/// <summary>
	/// This function adds 30 extra points for red object not being hit for a long time
	/// </summary>
	public void addExtraThirtyPoints() {	//called by the game manager class

		totalScore += 30;	//30 points to be add, uniquely called from gamemanager class
		updateTexts(30);
	}
	/// <summary>
	/// This function updates the score text.
	/// It also check for high score
	/// </summary>
	/// <param name="pointCounter">Point counter.</param>
	private void updateTexts(int pointCounter) {	//updates the label texts

		// Each call starts another counting coroutine, so several can run at once and finish
		// sooner.
		StartCoroutine(incrementScore());	//increment the score texts in an animated manner
		singleScore.gameObject.SetActive(true);
		singleScore.text = "+"+pointCounter;

		Invoke("hideText",1);

	}
	/// <summary>
	/// This method hides the lat single text displaying the score aded
	/// </summary>
	private void hideText() {

		singleScore.gameObject.SetActive(false);
	}
	/// <summary>
	/// This function increments the score in an animated manner
	/// </summary>
	IEnumerator  incrementScore() {

		if(scoreCounter < totalScore) {	//if score< total score the increment it

			scoreCounter ++;
			scoreTextMesh.text = string.Empty + scoreCounter;

			yield return new WaitForSeconds(0.05f);

			StartCoroutine(incrementScore());	//call again after n secs

		} else {	//else make the score equal to the toal value to stop asynchrony
			
			scoreCounter = totalScore;
			scoreTextMesh.text = string.Empty + totalScore;
		}

		// RunOnce is only set in Start, so the banner shows at most once per scene load, and never
		// when the stored best is 0.
		if( totalScore > DataManagerScript.instance.getHighScore() && RunOnce && (DataManagerScript.instance.getHighScore() > 0)) {	//check for high score, if high socre is found and it has not been set earilier , show new high score banner
			
			RunOnce = false;
			HighScoreObj.SetActive(true);
		}
	}

	/// <summary>
	/// This function resets the score lables and mebers varables to zero
	/// </summary>
	public void resetScoreaAndLabels(){	//resets th score and game labels to initial values , when a new game is being played

		scoreCounter = 0;
		totalScore = 0;
		scoreTextMesh.text = "0";
		singleScore.text = string.Empty;
		// Reads the stored best, so this label lags until whatever saves a new high score has run.
		highScore.text = "BEST : " +  DataManagerScript.instance.getHighScore();
		continuous10Counter = 0;
		
		doubleScore = false;
		scoreMultiplierObject.GetComponent<Animator>().SetInteger("AnimationNumber",0);
	}

	public void disableScoreMultiplier() {

		scoreMultiplierObject.GetComponent<Animator>().SetInteger("AnimationNumber",0);
	}
}
