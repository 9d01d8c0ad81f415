using UnityEngine;

/// <summary>
/// CLASS NAME : TouchManger
/// 
/// DESCRIPTION : This class deals with all the touch activities throughout Game lifetime.
/// 
/// - Set first time cliked.
/// - Set Missile Launched.
/// - Set Missile position wen touched.
/// </summary>
public class TouchManager : MonoBehaviour {

	public GameObject missile;
	public GameObject touchManagerInstruction;
	private bool	isFirstTimeClicked;

	/// <summary>
	/// Static, so it is shared by every TouchManager; PlaneScript clears it on the next moving
	/// frame.
	/// </summary>
	public static bool Missilelaunched =false;

	void Start () {}

	void OnMouseOver() {

		// Only one missile can be in the air, because firing needs the missile to be inactive.
		if(Input.GetMouseButtonDown(0)  &&  !missile.activeSelf) {
				
			if(!isFirstTimeClicked) {
				isFirstTimeClicked = true;
				touchManagerInstruction.SetActive(false);
				ScoreManagerScript.instance.setDifference(GameObject.Find("Top").transform.position.y, GameObject.Find("Bottom").transform.position.y);	//set the score lines
			}

			Missilelaunched = true;
			missile.SetActive(true);
			SoundManagerScript.instance.playArrowThrowSound();
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The missile keeps the tap's x but always starts at y -7, z -3, so taps choose only
			// the lane.
			mousePos.y = -7;
			mousePos.z = -3;
			missile.transform.position = mousePos;	//thrown missile only in the fown direction

		}
	}
}
