using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]	//the engine's state is static

/// <summary>
/// Plays the scene that the example builds, as the example does: frames, taps, keys and buttons.
/// </summary>
public class Play {

	public Play () {
		PlayerPrefs.DeleteAll();
		Launch();
	}

	protected static void Launch () {	//as the example starts
		Player.Launch(Scene.Build);
		Player.Frame();
		Player.Frame();
	}

	protected static GameObject Find (string name) {	//hidden ones too
		return Player.sceneObjects.First(o => o.name == name);
	}

	protected static string Text (string name) {
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static int Animation (string name) {
		return Find(name).GetComponent<Animator>().GetInteger("AnimationNumber");
	}

	protected static bool Playing (string name) {
		return Find(name).GetComponent<AudioSource>().isPlaying;
	}

	protected static void Button (string method) {
		SoundManagerScript.instance.playClickedSound();
		UIMAnagerScript.instance.gameObject.SendMessage(method);
	}

	protected static void Wait (float seconds) {
		for(int frame = 0; frame < seconds * 60; frame++) {
			Player.Frame();
		}
	}

	protected static string Log (Action action) {	//what it writes to standard output
		TextWriter standard = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(standard);
		}
		return log.ToString();
	}

	protected static void StartGame () {	//until the moon moves
		Button("startGame");
		Wait(1.6f);
	}

	/// <summary>
	/// Once firing is allowed, holds the target (the moon by default) at x, y and the moon still,
	/// and fires a missile up at x + offset until the missile is gone.
	/// </summary>
	protected static void Fire (float x, float y, GameObject target = null, float offset = 0) {
		target = target ?? Find("Moon");
		GameObject missile = Find("Missile");
		for(int frame = 0; frame < 300 && (missile.activeSelf || !Find("TouchArea").activeSelf); frame++) {
			Player.Frame();
		}
		Hold(target, x, y);
		Player.Tap(540 + (x + offset) * 120, 120);
		for(int frame = 0; frame < 120 && missile.activeSelf; frame++) {
			Hold(target, x, y);
			Player.Frame();
		}
	}

	static void Hold (GameObject target, float x, float y) {
		target.transform.position = new Vector3(x, y, target.transform.position.z);
		target.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		MoonScript.instace.appliedForceVelocity = Vector2.zero;
	}

	protected static void Miss () {	//fires up the left side, the moon held at the right
		Fire(3, 0, null, -6);
	}
}
