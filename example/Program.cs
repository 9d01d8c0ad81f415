using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// CLASS NAME : Program
/// 
/// DESCRIPTION : The start. Does the engine's part: loads the scene, then reads one command a line
/// until the input ends or the game quits.
/// - wait S : play S seconds of frames.
/// - tap X [Y] : a touch at screen pixel X, Y (Y defaults to 120).
/// - escape : the Escape key for one frame.
/// - show : each active object with its position, text, animation number or playing sound.
/// - any other word : the button that calls that UIMAnagerScript method, with the click sound.
/// </summary>
public static class Program {

	public static void Main () {

		Player.Launch(Scene.Build);
		Player.Frame();	//the first launch reloads the scene once
		Player.Frame();	//then the scripts start
		string line;

		while(!Player.quit && (line = Console.ReadLine()) != null) {

			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) {
				continue;
			}
			Console.WriteLine("> " + line);

			if(words[0] == "wait") {
				for(int frame = 0; frame < Math.Round(Number(words[1]) * 60) && !Player.quit; frame++) {
					Player.Frame();
				}
			} else if(words[0] == "tap") {
				Player.Tap(Number(words[1]), words.Length > 2 ? Number(words[2]) : 120);
			} else if(words[0] == "escape") {
				Player.Press(KeyCode.Escape);
			} else if(words[0] == "show") {
				Show();
			} else if(typeof(UIMAnagerScript).GetMethod(words[0]) != null) {	//a button
				SoundManagerScript.instance.playClickedSound();
				UIMAnagerScript.instance.gameObject.SendMessage(words[0]);
			} else {
				Console.WriteLine("unknown command: " + words[0]);
			}
		}
		if(Player.quit) {
			Console.WriteLine("quit");
		}
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Show () {

		foreach(GameObject shown in Player.sceneObjects) {
			AudioSource sound = shown.GetComponent<AudioSource>();
			if(!shown.activeInHierarchy || (sound != null && !sound.isPlaying)) {
				continue;
			}
			string line = "  " + shown.name + " " + shown.transform.position;
			TextMesh text = shown.GetComponent<TextMesh>();
			Animator animator = shown.GetComponent<Animator>();
			if(text != null) {
				line += " text \"" + text.text + "\"";
			}
			if(animator != null) {
				line += " animation " + animator.GetInteger("AnimationNumber");
			}
			if(sound != null) {
				line += " playing";
			}
			Console.WriteLine(line);
		}
	}
}
