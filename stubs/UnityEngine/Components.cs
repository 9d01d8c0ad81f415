// STAND-IN for the Unity engine (namespace UnityEngine): the 2D physics, animation, sprite, text, audio
// and camera components, with only the members the game calls. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody2D : Component {	//moved by its velocity each frame, no forces

		public Vector2 velocity;
		public bool isKinematic;
		public bool fixedAngle;

		/// <summary>
		/// Does nothing in this stub; Unity wakes a sleeping body.
		/// </summary>
		public void WakeUp () {
		}
	}

	public class Collider2D : Behaviour {	//overlaps are tested in x and y only

		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D {

		public float radius = 0.5f;
	}

	public class Collision2D {

		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Animator : Behaviour {

		Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger (string name, int value) {
			integers[name] = value;
		}

		public int GetInteger (string name) {
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}

		internal override Component Copy () {
			Animator copy = (Animator)base.Copy();
			copy.integers = new Dictionary<string, int>(integers);
			return copy;
		}
	}

	public class Sprite : Object {	//blank
	}

	public class SpriteRenderer : Component {

		public Sprite sprite;
	}

	public class TextMesh : Component {

		public string text;
	}

	public class AudioSource : Behaviour {	//a looping source plays until stopped, any other for one second

		public bool loop;
		bool playing;
		double endsAt;

		public bool isPlaying { get { return playing && (loop || Player.realTime < endsAt); } }

		public void Play () {
			playing = true;
			endsAt = Player.realTime + 1;
		}

		public void Stop () {
			playing = false;
		}
	}

	public class Camera : Behaviour {	//orthographic

		public float orthographicSize = 5;

		/// <summary>
		/// Takes the first enabled active camera; Unity wants the MainCamera tag.
		/// </summary>
		public static Camera main {
			get {
				foreach(GameObject candidate in Player.objects) {
					Camera camera = candidate.GetComponent<Camera>();
					if(camera != null && camera.enabled && candidate.activeInHierarchy) {
						return camera;
					}
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 point) {	//screen pixels from the bottom-left to world units
			float unitsPerPixel = orthographicSize * 2 / Screen.height;
			Vector3 center = transform.position;
			return new Vector3(center.x + (point.x - Screen.width / 2f) * unitsPerPixel, center.y + (point.y - Screen.height / 2f) * unitsPerPixel, center.z + point.z);
		}
	}
}
