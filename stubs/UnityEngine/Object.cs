// STAND-IN for the Unity engine (namespace UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game calls, doing the engine's work plainly.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		string objectName;
		internal bool destroyed;	//set once a Destroy has been carried out

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object obj) {	//a destroyed object, or a component of one, tests false
			Component component = obj as Component;
			return !ReferenceEquals(obj, null) && !(component != null ? component.gameObject : obj).destroyed;
		}

		public static void Destroy (Object obj) {	//carried out at the end of the frame
			Player.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}

		public static Object Instantiate (Object original) {
			GameObject source = (GameObject)original;
			return source.Copy(source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return ((GameObject)original).Copy(position, rotation);
		}
	}

	public class GameObject : Object {

		internal List<Component> components = new List<Component>();
		internal bool kept;	//kept across scene loads
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Player.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if(Player.building) {	//wiring the scene calls nothing
				return;
			}
			if(!wasActive && activeInHierarchy) {
				Player.Enable(this);
			} else if(wasActive && !activeInHierarchy) {
				Player.Disable(this);
			}
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			Attach(component);
			if(!Player.building && activeInHierarchy && component is MonoBehaviour) {
				((MonoBehaviour)(object)component).Wake();
			}
			return component;
		}

		public static GameObject Find (string name) {	//only objects active in the hierarchy
			return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A method that no script has is skipped silently here, unlike Unity, which logs an error
		/// by default.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				Player.Send(behaviour, methodName);
			}
		}

		void Attach (Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		/// <summary>
		/// Unity's Instantiate clones the children too; this stub leaves them out, so a clone has
		/// only the top object's components.
		/// </summary>
		internal GameObject Copy (Vector3 position, Quaternion rotation) {	//a copy at the root, no children
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = transform.localScale;
			foreach(Component component in components.Where(c => !(c is Transform))) {
				copy.Attach(component.Copy());
			}
			if(copy.activeSelf && !Player.building) {
				Player.Enable(copy);
			}
			return copy;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy () {	//a member-wise copy, bound to the copy by its caller
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awoken;
		internal bool started;

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = false;
			copy.started = false;
			return copy;
		}

		internal void Wake () {	//Awake the first time, then OnEnable
			if(!awoken) {
				awoken = true;
				Player.Send(this, "Awake");
			}
			if(enabled && gameObject.activeInHierarchy) {
				Player.Send(this, "OnEnable");
			}
		}

		public void Invoke (string methodName, float time) {	//by name, in scaled time
			Player.invokes.Add(new Player.Timer { owner = this, method = methodName, due = Player.time + time });
		}

		public void CancelInvoke (string methodName) {
			Player.invokes.RemoveAll(t => t.owner == this && t.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine) {	//runs at once up to its first yield
			Player.Routine started = new Player.Routine { owner = this, body = routine };
			Player.routines.Add(started);
			Player.Step(started);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine((IEnumerator)Player.Send(this, methodName));
		}

		public void StopAllCoroutines () {
			Player.routines.RemoveAll(r => r.owner == this);
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable {

		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		/// <summary>
		/// Rotation is a field of its own here, not tied to eulerAngles, unlike Unity, where both
		/// read and write the same rotation.
		/// </summary>
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {	//children follow their parent (no rotation or scale)
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {	//setting it keeps the world position
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if(parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		/// <summary>
		/// This stub adds the move along world axes, unlike Unity, which by default moves along the
		/// object's own rotated axes.
		/// </summary>
		public void Translate (float x, float y, float z) {
			position += new Vector3(x, y, z);
		}

		/// <summary>
		/// relativeTo is ignored here and the move is along world axes, unlike Unity, which applies
		/// it along that transform's axes.
		/// </summary>
		public void Translate (Vector3 translation, Transform relativeTo) {
			position += translation;
		}

		public IEnumerator GetEnumerator () {
			return children.ToList().GetEnumerator();
		}
	}
}
