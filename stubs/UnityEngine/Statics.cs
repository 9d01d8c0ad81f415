// STAND-IN for the Unity engine (namespace UnityEngine): Screen, Time, Input, Random, Debug, PlayerPrefs,
// Application and the small types beside them, with only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Screen {

		public static int width = 1080;
		public static int height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {

		public const int NeverSleep = -1;
	}

	public static class Time {

		public static float deltaTime;	//of the current frame, scaled
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input {

		internal static bool mouseDown;	//set by the host for one frame
		internal static KeyCode keyDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}
	}

	public static class Random {

		static System.Random generator = new System.Random();

		public static int Range (int min, int max) {	//max excluded
			return generator.Next(min, max);
		}

		/// <summary>
		/// Never returns max here; Unity's float Range may.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {	//in scaled time

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs {	//kept in memory

		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {

		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;	//the host may set it

		/// <summary>
		/// The index is ignored; Unity loads the scene at that build index.
		/// </summary>
		public static void LoadLevel (int index) {	//reloads the scene at the end of the frame
			Player.reloadPending = true;
		}

		public static void Quit () {
			Player.quit = true;
		}
	}
}
