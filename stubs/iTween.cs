// STAND-IN: a small working replacement of the iTween plug-in, with only the calls the game makes.
// A tween is a component on its target that moves it in a straight line over scaled seconds.
using UnityEngine;

public class iTween : MonoBehaviour {

	Vector3 from;	//where the target stood when the tween began
	Vector3 to;
	float seconds;
	float elapsed;

	public static void MoveTo (GameObject target, Vector3 position, float time) {	//replaces the tween the target has
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.seconds = time;
		tween.elapsed = 0;
		tween.enabled = true;	//only an enabled tween gets its Update
	}

	public static void MoveAdd (GameObject target, Vector3 amount, float time) {
		MoveTo(target, target.transform.position + amount, time);
	}

	public static void Stop (GameObject target) {	//ends the target's tween where it stands
		iTween tween = target.GetComponent<iTween>();
		if(tween != null) {
			tween.enabled = false;
		}
	}

	void Update () {
		elapsed += Time.deltaTime;
		if(elapsed >= seconds) {
			transform.position = to;
			enabled = false;
		} else {
			transform.position = from + (to - from) * (elapsed / seconds);
		}
	}
}
