using UnityEngine;

/// <summary>
/// CLASS NAME : PauseScript
/// 
/// DESCRIPTION : This class deals with all the pause activities throughout Game lifetime.
/// </summary>
public class PauseScript : MonoBehaviour {

	/// <summary>
	/// Set in Awake, which runs before the first OnEnable.
	/// </summary>
	Vector3 initialPosition = Vector3.zero;	//we donot know screen size in advance so cannot hardcode our value, so initial values should be zero
	//on awake, we know the screen size so we can calculate the positional values
	void Awake () {

		// Rests 15% of the screen height below the top edge, e.g. 1920 px high gives screen y 1632
		// converted to world units.
		this.initialPosition = new Vector3 (0,Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height - (Screen.height * 0.15f), 0)).y ,-3);
	}
	//This method is called on evry enable call of this gameobject
	void OnEnable () {

		//move the pause logo with animation
		this.transform.position = initialPosition + new Vector3(0,5,0);
		// Starts 5 units above the rest point and slides down over one second each time it is
		// enabled.
		iTween.MoveTo(this.gameObject, this.initialPosition, 1);
	}
	/// <summary>
	/// Calls this method on every disable of this gameobject
	/// </summary>
	void OnDisable() {

		//stop the tween so that its not looping
		iTween.Stop(this.gameObject);
	}

	void Update () {
	
	}
}
