using UnityEngine;

/// <summary>
/// CLASS NAME : EyesFollowScript
/// 
/// DESCRIPTION : This class moves the moon's eye pupils.
/// - Pupils follow the missile while it climbs.
/// - Pupils go back to the center once it is gone.
/// </summary>
public class EyesFollowScript : MonoBehaviour {

	public static EyesFollowScript instance;

	public GameObject[] pupils;	//each pupil is a child of its eye, so it moves with the moon
	public float maxDistance = 0.1f;	//how far a pupil may leave its eye's center

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Moves each pupil from its eye's center toward the given position, in x and y
	/// </summary>
	public void MoveEyesWithPosition (Vector3 position) {	//called from the plane script class

		foreach(GameObject pupil in pupils) {
			Vector2 direction = ((Vector2)(position - pupil.transform.parent.position)).normalized;
			pupil.transform.localPosition = new Vector3(direction.x * maxDistance, direction.y * maxDistance, pupil.transform.localPosition.z);
		}
	}

	public void MoveEyeToCenter () {	//called when the missile is hidden

		foreach(GameObject pupil in pupils) {
			pupil.transform.localPosition = new Vector3(0, 0, pupil.transform.localPosition.z);
		}
	}
}
