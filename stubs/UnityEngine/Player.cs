// STAND-IN for the Unity engine's own part, the player that loads a scene and runs its frames. The
// example and the tests drive it: LoadScene, Frame, Tap and Press.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Player {

		internal class Timer { public MonoBehaviour owner; public string method; public double due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; }

		internal static List<GameObject> objects = new List<GameObject>();	//in creation order
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double time;	//scaled seconds
		internal static double realTime;
		internal static bool building;
		internal static bool reloadPending;
		static Action scene;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static bool quit;	//set by Application.Quit

		public static List<GameObject> sceneObjects { get { return objects.ToList(); } }

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene (no calls while
		/// wiring), then calls Awake and OnEnable on every active object in creation order.
		/// </summary>
		public static void LoadScene (Action build) {
			scene = build;
			foreach(GameObject old in objects.Where(o => !o.kept && o.transform.parent == null).ToList()) {
				DestroyNow(old);
			}
			building = true;
			build();
			building = false;
			foreach(GameObject loaded in objects.ToList()) {
				if(loaded.activeInHierarchy) {
					foreach(MonoBehaviour behaviour in loaded.components.OfType<MonoBehaviour>().ToList()) {
						behaviour.Wake();
					}
				}
			}
		}

		/// <summary>
		/// A fresh launch of the program: nothing kept from an earlier run but PlayerPrefs.
		/// </summary>
		public static void Launch (Action build) {
			foreach(GameObject old in objects.Where(o => o.transform.parent == null).ToList()) {
				DestroyNow(old);
			}
			time = realTime = 0;
			Time.timeScale = 1;
			quit = reloadPending = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			LoadScene(build);
		}

		public static void Tap (float x, float y) {	//mouse button down at that point for one frame
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
			Frame();
		}

		public static void Press (KeyCode key) {	//a key down for one frame
			Input.keyDown = key;
			Frame();
		}

		/// <summary>
		/// One frame of 1/60 s: Start, physics, the mouse, Update, due Invokes and coroutines,
		/// pending Destroys and a pending reload.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			realTime += 1 / 60.0;
			foreach(MonoBehaviour behaviour in Behaviours()) {
				if(!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			Physics();
			// OnMouseOver only on a frame with the button down; Unity sends it every frame the
			// pointer is over a collider.
			if(Input.mouseDown) {
				MouseOver(Camera.main.ScreenToWorldPoint(Input.mousePosition));
			}
			foreach(MonoBehaviour behaviour in Behaviours()) {
				if(behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Send(behaviour, "Update");
				}
			}
			foreach(Timer timer in invokes.Where(t => t.due <= time + 1e-6).OrderBy(t => t.due).ToList()) {
				invokes.Remove(timer);
				Send(timer.owner, timer.method);
			}
			foreach(Routine routine in routines.Where(r => r.due <= time + 1e-6).ToList()) {
				if(routines.Contains(routine)) {
					Step(routine);
				}
			}
			foreach(Object doomed in destroyQueue.ToList()) {
				// Only GameObjects can be destroyed here; Unity's Destroy also removes a lone
				// component.
				DestroyNow((GameObject)doomed);
			}
			destroyQueue.Clear();
			Input.mouseDown = false;
			Input.keyDown = KeyCode.None;
			if(reloadPending) {
				reloadPending = false;
				LoadScene(scene);
			}
		}

		internal static object Send (MonoBehaviour target, string method, params object[] args) {	//calls a method by name, private ones too
			MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(found == null) {
				return null;
			}
			return found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : args, null);
		}

		internal static void Step (Routine routine) {
			if(!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait != null ? wait.seconds : 0);
		}

		internal static void Enable (GameObject target) {	//it has just become active in the hierarchy
			foreach(MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList()) {
				behaviour.Wake();
			}
			foreach(Transform child in target.transform) {
				if(child.gameObject.activeSelf) {
					Enable(child.gameObject);
				}
			}
		}

		internal static void Disable (GameObject target) {	//OnDisable, and its coroutines end
			foreach(MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList()) {
				routines.RemoveAll(r => r.owner == behaviour);
				if(behaviour.enabled && behaviour.awoken) {
					Send(behaviour, "OnDisable");
				}
			}
			foreach(Transform child in target.transform) {
				if(child.gameObject.activeSelf) {
					Disable(child.gameObject);
				}
			}
		}

		static void DestroyNow (GameObject target) {
			if(target.destroyed) {
				return;
			}
			if(target.activeInHierarchy) {
				Disable(target);
			}
			target.destroyed = true;
			foreach(Transform child in target.transform) {
				DestroyNow(child.gameObject);
			}
			target.transform.parent = null;
			objects.Remove(target);
			invokes.RemoveAll(t => t.owner.gameObject == target);
			routines.RemoveAll(r => r.owner.gameObject == target);
		}

		static List<MonoBehaviour> Behaviours () {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static List<Collider2D> Colliders () {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		/// <summary>
		/// Moves every body by its velocity, then calls OnCollisionEnter2D on both objects of each
		/// pair of solid colliders that newly overlap, one of them on a non-kinematic body.
		/// </summary>
		static void Physics () {
			foreach(GameObject moving in objects.Where(o => o.activeInHierarchy).ToList()) {
				Rigidbody2D body = moving.GetComponent<Rigidbody2D>();
				if(body != null) {
					moving.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				}
			}
			List<Collider2D> solids = Colliders().Where(c => !c.isTrigger).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < solids.Count; i++) {
				for(int j = i + 1; j < solids.Count; j++) {
					Collider2D a = solids[i], b = solids[j];
					if(a.gameObject != b.gameObject && (IsDynamic(a) || IsDynamic(b)) && Overlap(a, b)) {
						now.Add((a, b));
					}
				}
			}
			// Overlapping solids pass through each other and get no Stay or Exit calls; Unity
			// pushes dynamic bodies apart and sends both.
			foreach((Collider2D a, Collider2D b) in now.Where(pair => !touching.Contains(pair)).ToList()) {
				foreach(MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
				}
				foreach(MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			touching = now;
		}

		static bool IsDynamic (Collider2D collider) {
			Rigidbody2D body = collider.GetComponent<Rigidbody2D>();
			return body != null && !body.isKinematic;
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			if(a is BoxCollider2D && b is BoxCollider2D) {
				Vector2 sizeA = ((BoxCollider2D)a).size, sizeB = ((BoxCollider2D)b).size;
				return Math.Abs(a.transform.position.x - b.transform.position.x) < (sizeA.x + sizeB.x) / 2
					&& Math.Abs(a.transform.position.y - b.transform.position.y) < (sizeA.y + sizeB.y) / 2;
			}
			CircleCollider2D circle = (a as CircleCollider2D) ?? (CircleCollider2D)b;
			Collider2D other = circle == a ? b : a;
			return Distance(other, circle.transform.position) < circle.radius;
		}

		static float Distance (Collider2D collider, Vector2 point) {	//from the point to the collider's shape
			Vector2 center = collider.transform.position;
			if(collider is CircleCollider2D) {
				return Math.Max(0, Length(point.x - center.x, point.y - center.y) - ((CircleCollider2D)collider).radius);
			}
			Vector2 half = ((BoxCollider2D)collider).size * 0.5f;
			return Length(Math.Max(0, Math.Abs(point.x - center.x) - half.x), Math.Max(0, Math.Abs(point.y - center.y) - half.y));
		}

		static float Length (float x, float y) {
			return (float)Math.Sqrt(x * x + y * y);
		}

		static void MouseOver (Vector3 point) {	//the front-most collider under the point, triggers too
			Collider2D front = Colliders().Where(c => Distance(c, point) <= 0).OrderBy(c => c.transform.position.z).FirstOrDefault();
			if(front != null) {
				foreach(MonoBehaviour behaviour in front.gameObject.components.OfType<MonoBehaviour>().ToList()) {
					Send(behaviour, "OnMouseOver");
				}
			}
		}
	}
}
