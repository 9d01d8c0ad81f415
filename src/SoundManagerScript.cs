using UnityEngine;

/// <summary>
/// CLASS NAME : SoundManagerScript
/// 
/// DESCRIPTION : This class deals with all the sounds played throughout Game lifetime.
/// We have to use Audio Source compoenet which turns sound on and off instantly or are nt permissable since it disables sound via settings
/// </summary>
public class SoundManagerScript : MonoBehaviour {

	public static SoundManagerScript instance;

	public AudioSource mainMenuMusic;	//MainMenu music reference
	public AudioSource ClickSound;	//CLick sound before clicked
	public AudioSource GamePlayMusic;	//Game play music
	public AudioSource DevilLaugh;	//Devil Laugh sound
	public AudioSource BossHit;	//Hit sound
	public AudioSource arrowThrow;	//Play arrow throw sound
	public AudioSource devilPopupSound;	//Devil Pop up sound
	public AudioSource MissLaugh;	//After game over, play miss down sound
	public  bool isSoundOn;	//is sound on or off

	void Start () {

		instance = this;
		isSoundOn = DataManagerScript.instance.getSoundValue();	//get sound value from the data manager class
		playMainMenuSound();	//play music after everything has been set
	}

	void Update () {
	}
	/// <summary>
	/// This function checks is sound is on or off
	/// if gameplay music is playing 
	/// 
	/// - stops that
	/// - plays menu music 
	/// </summary>
	public void playMainMenuSound() {
		
		// When sound is off nothing starts, and music already playing is left as it is.
		if(isSoundOn) {
			
			if(GamePlayMusic.isPlaying) {
				GamePlayMusic.Stop();
			}

			mainMenuMusic.Play();
		}
	}
	/// <summary>
	/// This function plays the game play music.
	/// It checks the sound, and if the sound is on only then it plays
	/// </summary>
	public void playGamePlayMusic() {
		
		if(isSoundOn) {
			GamePlayMusic.Play();
			
			// Gameplay music starts before menu music is stopped, so the two may overlap briefly.
			if(mainMenuMusic.isPlaying) {
				mainMenuMusic.Stop();
			}
		}
	}
	
	public void playClickedSound() {
		
		if(isSoundOn) {
			ClickSound.Play();
		}
	}
	
	public  void playDevilLaughSound() {
		
		if(isSoundOn) {
			DevilLaugh.Play();
		}
	}
	
	public  void playMissLaughSound() {
		
		if(isSoundOn) {
			MissLaugh.Play();
		}
	}
	
	public  void playBossHitSound() {
		
		if(isSoundOn) {
			BossHit.Play();
		}
	}
	
	public  void playArrowThrowSound() {
		
		if(isSoundOn) {
			arrowThrow.Play();
		}
	}

	/// <summary>
	/// This function sets the sound value from clicking teh speaker icon
	/// 
	/// If settting as on , plays the music of the screen shown
	/// else stops playing sound
	/// </summary>
	public void setSoundValue(bool value) {
		if(value) {
			isSoundOn = true;
			if(UIMAnagerScript.instance.MainMenu.activeSelf) {	//menu music on the main menu, else game play music
				playMainMenuSound();
			} else {
				playGamePlayMusic();
			}
		} else {
			isSoundOn = false;
			// Stops only the two music tracks; short effects already playing run to the end.
			stopPlyingSound();
		}
	}

	/// <summary>
	/// This function stops plying sound
	/// </summary>
	public void stopPlyingSound() {
		
		if(mainMenuMusic.isPlaying) {
			mainMenuMusic.Stop();
		}
		
		if(GamePlayMusic.isPlaying) {
			GamePlayMusic.Stop();
		}
	}

	public void playDevilPopupSound () {

		if(isSoundOn) {
			devilPopupSound.Play();
		}
	}
}
