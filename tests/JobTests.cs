/*
 * Plays each feature of the game end to end from a fresh launch, driving it only through the Play
 * helpers. Button sends a UI method name to the UI manager, Fire and Miss hold a target still and
 * tap under or beside it, and Wait runs sixty frames per requested second. xUnit builds a new
 * instance for each test, and the Play constructor clears PlayerPrefs and relaunches, so settings
 * saved in one test never reach another; settings saved inside a test do survive a Launch within
 * it. Assertions read the scene by object name: active flags, TextMesh text, the Animator's
 * AnimationNumber and whether an AudioSource is playing.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played from the launch.
/// </summary>
public class JobTests : Play {

	[Fact]
	public void LaunchReloadsOnceAndShowsTheMenuFromTheSavedSettings () {
		// The constructor's launch with cleared PlayerPrefs must show the menu with all three
		// switches on and the menu music playing.
		Assert.True(Find("MainMenu").activeSelf && Find("SoundOn").activeSelf && Find("AnimationOn").activeSelf && Find("InstructionOn").activeSelf);
		Assert.True(Playing("MainMenuMusic"));

		// All three settings are saved as off, then the scene is relaunched without the helper's
		// two frames, so the manager built before any frame can be captured.
		DataManagerScript.instance.setSoundValue(false);
		DataManagerScript.instance.setSingingValue(false);
		DataManagerScript.instance.setInitialInstructionShown(true);
		Player.Launch(Scene.Build);
		UIMAnagerScript built = UIMAnagerScript.instance;
		// The first 0.1 s lets the scene reload and yields the new manager; the second checks that
		// no further reload replaces it.
		Wait(0.1f);
		UIMAnagerScript reloaded = UIMAnagerScript.instance;
		Wait(0.1f);
		Assert.False(built);	//destroyed by the reload
		Assert.Same(reloaded, UIMAnagerScript.instance);	//only once
		Assert.Single(Player.sceneObjects, o => o.name == "TrackSetter" && o.activeInHierarchy);
		// The reloaded menu follows the saved settings, and with sound off the menu music stays
		// silent.
		Assert.True(Find("SoundOff").activeSelf && Find("AnimationOff").activeSelf && Find("InstructionOff").activeSelf);
		Assert.False(Find("SoundOn").activeSelf || Find("AnimationOn").activeSelf || Find("InstructionOn").activeSelf);
		Assert.False(Playing("MainMenuMusic"));
	}

	[Fact]
	public void StartGameShowsTheGameAndMovesTheMoon () {
		DataManagerScript.instance.setHighScore(7);
		// Debug.Log writes to standard output, so Log captures the banner message written at
		// start.
		Assert.Contains("banner shown", Log(() => Button("startGame")));
		Assert.False(Find("MainMenu").activeSelf);
		Assert.True(Find("GamePlay").activeSelf && Playing("GamePlayMusic") && !Playing("MainMenuMusic"));
		Assert.Equal(2, Animation("Moon"));
		// Starting with the instruction flag unset shows the tap instruction and records it as
		// shown.
		Assert.True(Find("TapInstruction").activeSelf && DataManagerScript.instance.isInitialInstructionSHown());
		// At 1.4 s the moon still rests at its start; by 1.6 s it has a diagonal velocity of 1.9
		// on each axis and has moved, which is why StartGame waits 1.6 s.
		Wait(1.4f);
		Assert.Equal("0", Text("Score"));
		Assert.Equal("BEST : 7", Text("Best"));
		Assert.Equal(new Vector3(0, 1.163489f, -1), Find("Moon").transform.position);
		Wait(0.2f);
		Vector2 velocity = MoonScript.instace.appliedForceVelocity;
		Assert.True(Math.Abs(velocity.x) == 1.9f && Math.Abs(velocity.y) == 1.9f);
		Assert.NotEqual(new Vector3(0, 1.163489f, -1), Find("Moon").transform.position);
	}

	[Fact]
	public void TapFiresOneMissileThatTheEyesFollow () {
		StartGame();
		// The moon is stopped at (3, 5), off the missile's path, so the missile stays in flight
		// for the second tap and the pupil checks.
		MoonScript.instace.appliedForceVelocity = Vector2.zero;
		MoonScript.instace.transform.position = new Vector3(3, 5, -1);
		// Screen x 300 maps to world x (300 - 540) / 120 = -2, the missile's starting x.
		Player.Tap(300, 120);
		GameObject missile = Find("Missile");
		Transform pupil = Find("LeftPupil").transform;
		Assert.Equal(new Vector3(-2, -7, -3), missile.transform.position);
		Assert.True(Playing("ArrowThrow"));
		Assert.False(Find("TapInstruction").activeSelf);
		Wait(0.5f);
		// A tap at x 800 would aim near 2.17, yet the missile keeps x = -2, so a tap during a
		// flight fires nothing; the missile has risen and the pupils point down-left toward it
		// from the moon at (3, 5).
		Player.Tap(800, 120);
		Assert.Equal(-2, missile.transform.position.x);
		Assert.True(missile.transform.position.y > -6);
		Assert.True(pupil.localPosition.x < 0 && pupil.localPosition.y < 0);
		// Two seconds later the missile has left play and the pupils are centred again.
		Wait(2);
		Assert.False(missile.activeSelf);
		Assert.True(pupil.localPosition.x == 0 && pupil.localPosition.y == 0);
	}

	[Fact]
	public void HitFreezesTheMoonAndScores () {
		StartGame();
		// Fire returns in the frame the missile goes inactive, so the checks below see the hit at
		// once and the freeze is timed from it.
		Fire(0, 0);
		Transform moon = Find("Moon").transform;
		Assert.False(Find("Missile").activeSelf);
		Assert.Contains(Player.sceneObjects, o => o.name == "Smoke(Clone)" && o.transform.parent == moon);
		Assert.True(Find("SingleScore").activeSelf);
		Assert.Equal("+5", Text("SingleScore"));
		Assert.True(Playing("BossHit"));
		Assert.Equal(6, Animation("Moon"));
		Vector3 frozen = moon.position;
		// The moon must stay exactly where it was hit for 0.9 s and move again by 1.1 s, when the
		// +5 popup is gone and the score has counted up to 5.
		Wait(0.9f);
		Assert.Equal(frozen, moon.position);
		Wait(0.2f);
		Assert.NotEqual(frozen, moon.position);
		Assert.False(Find("SingleScore").activeSelf);
		Assert.Equal("5", Text("Score"));
	}

	[Fact]
	public void ThreeTensInARowDoubleTheTens () {
		StartGame();
		// Height 5.5 lies in the ten-point band; the first ten also shows the x2 instruction and
		// saves that it was shown.
		Fire(0, 5.5f);
		Assert.True(Find("X2Instruction").activeSelf && DataManagerScript.instance.istenMultiplierInstructionShown());
		Fire(0, 5.5f);
		Assert.Equal(0, Animation("ScoreMultiplier"));
		// Streak trace: the first three tens score +10 each, the third turning the multiplier on
		// (animation 1), and the fourth scores +20.
		Fire(0, 5.5f);
		Assert.Equal("+10", Text("SingleScore"));
		Assert.Equal(1, Animation("ScoreMultiplier"));
		Fire(0, 5.5f);
		Assert.Equal("+20", Text("SingleScore"));
		Assert.False(Find("X2Instruction").activeSelf);	//after 5 s
		// A five-point hit ends the streak: it is still doubled to +10 but turns the multiplier
		// off, so the next ten scores a plain +10.
		Fire(0, 0);
		Assert.Equal("+10", Text("SingleScore"));	//the first lower hit is doubled
		Assert.Equal(0, Animation("ScoreMultiplier"));
		Fire(0, 5.5f);
		Assert.Equal("+10", Text("SingleScore"));
	}

	[Fact]
	public void MoonBouncesOffTheFourWalls () {
		StartGame();
		// Each case puts the moon near a wall moving into it at 1.9 per axis; after 0.2 s the
		// component along the wall is unchanged and the one into the wall is reversed with a
		// magnitude from 1.5 to 2.9, e.g. (1.9, 1.9) at the top becomes (1.9, between -2.9 and
		// -1.5).
		Vector2 top = Bounce(new Vector3(1, 5.8f, -1), new Vector2(1.9f, 1.9f));
		Assert.True(top.x == 1.9f && top.y <= -1.5f && top.y >= -2.9f);
		Vector2 bottom = Bounce(new Vector3(1, -3.8f, -1), new Vector2(-1.9f, -1.9f));
		Assert.True(bottom.x == -1.9f && bottom.y >= 1.5f && bottom.y <= 2.9f);
		Vector2 left = Bounce(new Vector3(-3.3f, 0, -1), new Vector2(-1.9f, 1.9f));
		Assert.True(left.y == 1.9f && left.x >= 1.5f && left.x <= 2.9f);
		Vector2 right = Bounce(new Vector3(3.3f, 0, -1), new Vector2(1.9f, -1.9f));
		Assert.True(right.y == -1.9f && right.x <= -1.5f && right.x >= -2.9f);
	}

	/// <summary>
	/// Sets the moon's position and velocity directly, without holding it, and returns its velocity
	/// about twelve frames later.
	/// </summary>
	static Vector2 Bounce (Vector3 from, Vector2 velocity) {
		MoonScript.instace.transform.position = from;
		MoonScript.instace.appliedForceVelocity = velocity;
		Wait(0.2f);
		return MoonScript.instace.appliedForceVelocity;
	}

	[Fact]
	public void MissWithNoSpareLifeEndsTheGame () {
		StartGame();
		// Miss holds the moon at x 3 and fires at x -3; with no spare life, that one miss ends the
		// game.
		Miss();
		Assert.True(Find("GameOver").activeSelf);
		Assert.True(Playing("MissLaugh"));
		Assert.False(Playing("GamePlayMusic"));
		Assert.Equal(5, Animation("Moon"));
	}

	[Fact]
	public void EveryTenthHitSpawnsARedObjectThatEndsTheGameWhenHit () {
		StartGame();
		// Hits one to nine at (0, 0) score 5 each and spawn nothing; the tenth spawns the red
		// object.
		for(int hit = 1; hit < 10; hit++) {
			Fire(0, 0);
		}
		Assert.DoesNotContain(Player.sceneObjects, o => o.name == "RedObject(Clone)");
		Fire(0, 0);
		GameObject red = Find("RedObject(Clone)");
		Assert.True(Playing("DevilPopupSound"));
		Assert.Equal(8, Animation("Moon"));
		// After 1.1 s the red object sits under RedObjects and moves; over the next 300 frames its
		// animation must reach 3 at least once, which a single sample could miss.
		Wait(1.1f);
		Assert.Same(Find("RedObjects").transform, red.transform.parent);
		Assert.NotEqual(Vector2.zero, red.GetComponent<Rigidbody2D>().velocity);
		bool angry = false;
		for(int frame = 0; frame < 300; frame++) {
			Player.Frame();
			angry |= Animation("RedObject(Clone)") == 3;
		}
		Assert.True(angry);
		Wait(7);
		Assert.Equal("80", Text("Score"));	//50 and the 30-point bonus

		// The moon is parked at (3, 5) so the shot at x -2 can hit only the red object, which Fire
		// holds there.
		MoonScript.instace.transform.position = new Vector3(3, 5, -1);
		Fire(-2, 0, red);
		Assert.True(Playing("DevilLaugh"));
		// The red-object hit does not end the game at once: the game-over screen appears within
		// 1.6 s, by which time the red object is inactive.
		Assert.False(Find("GameOver").activeSelf);
		Wait(1.6f);
		Assert.True(Find("GameOver").activeSelf);
		Assert.False(red.activeSelf);
	}

	[Fact]
	public void PassingAHundredGivesASpareLifeThatAMissUses () {
		StartGame();
		// Six tens give 10 + 10 + 10 + 20 + 20 + 20 = 90, the multiplier starting after the third;
		// the seventh adds 20 for 110, which shows the spare life.
		for(int hit = 1; hit < 7; hit++) {
			Fire(0, 5.5f);
		}
		Assert.False(Find("Life").activeSelf);	//90 points
		Fire(0, 5.5f);
		Assert.True(Find("Life").activeSelf);
		Assert.Equal(4, Animation("Moon"));	//angry on the 7th hit
		// The first miss spends the life instead of ending the game; the second, with none left,
		// ends it.
		Miss();
		Assert.False(Find("Life").activeSelf || Find("GameOver").activeSelf);
		Miss();
		Assert.True(Find("GameOver").activeSelf);
	}

	[Fact]
	public void GameOverShowsTheAverageAndSavesTheBest () {
		DataManagerScript.instance.setHighScore(12);
		StartGame();
		// Scores 5 + 10 = 15 against a stored best of 12, and the first ten shows the x2
		// instruction that game over must hide.
		Fire(0, 0);
		Fire(0, 5.5f);
		Assert.True(Find("X2Instruction").activeSelf);
		Miss();
		Assert.Equal(0.1f, MoonScript.instace.forceValue);
		Assert.Equal(5, Animation("Moon"));
		Assert.False(Find("X2Instruction").activeSelf);
		Assert.Equal("7", Text("AverageScore"));
		Assert.Equal("15", Text("YourScore"));
		Assert.True(Find("HighScoreBadge").activeSelf);
		Assert.Equal(22, DataManagerScript.instance.getHighScore());
		// The saved best of 22 replaces the shown score only between 1.9 s and 2.5 s after game
		// over.
		Wait(1.9f);
		Assert.Equal("15", Text("YourScore"));
		Wait(0.6f);
		Assert.Equal("22", Text("YourScore"));
	}

	[Fact]
	public void BeatingTheBestDuringPlayShowsTheBannerForTwentySeconds () {
		DataManagerScript.instance.setHighScore(8);
		StartGame();
		// The first hit gives 5, below the best of 8; the second brings 10, and the banner appears
		// within 0.1 s.
		Fire(0, 0);
		GameObject banner = Find("HighScoreBanner");
		Assert.False(banner.activeSelf);
		Fire(0, 0);
		Wait(0.1f);
		Assert.True(banner.activeSelf && Find("Banner").activeSelf);
		float x = Find("Banner").transform.position.x;
		// During the next second the banner slides left with its particles on; 20 s later the
		// whole banner object has been destroyed, so it tests false.
		Wait(1);
		Assert.True(Find("Banner").transform.position.x < x && Find("BannerParticles").activeSelf);
		Wait(20);
		Assert.False(banner);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt () {
		StartGame();
		// Wait counts frames rather than scaled time, so it keeps the test moving after the time
		// scale drops to 0.
		Button("pauseGame");
		Transform pause = Find("Pause").transform;
		Assert.True(pause.gameObject.activeSelf);
		Wait(0.7f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, pause.position.y, 3);	//slid in
		Assert.InRange(Find("PauseLogo").transform.position.y, 5.6f, 8);	//sliding down to its place near the top
		Vector3 moon = Find("Moon").transform.position;
		Wait(1);
		Assert.Equal(moon, Find("Moon").transform.position);
		// Singing is switched off during the pause, so resume must pick animation 7, the
		// non-singing choice also seen in the animation switch test.
		DataManagerScript.instance.setSingingValue(false);
		Button("resumeGame");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(7, Animation("Moon"));
		Wait(0.6f);
		Assert.Equal(7, pause.position.y, 3);	//slid away
		Assert.NotEqual(moon, Find("Moon").transform.position);

		// Pausing and resuming within 0.3 s must still leave the time scale at 1 afterwards: the
		// freeze the pause would bring must not land after the resume.
		Button("pauseGame");
		Wait(0.3f);
		Button("resumeGame");	//before time freezes
		Wait(0.5f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PlayAgainResetsTheGame () {
		StartGame();
		Fire(0, 0);
		// Builds state the replay must clear: over a hundred points and, with the hit, ten counted
		// taps, the count at which RuleTests sees a red object; 1.1 s lets both take effect.
		GameManagerScript.instance.incrementpointsCounter(100);
		for(int hit = 0; hit < 9; hit++) {
			GameManagerScript.instance.incrementTapCounter();
		}
		Wait(1.1f);
		Button("pauseGame");
		Wait(1);
		Button("replayGame");
		Wait(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("0", Text("Score"));
		Assert.False(Find("Life").activeSelf);
		Assert.Equal(0, MoonScript.instace.missileScriptRef.life);
		Assert.DoesNotContain(Player.sceneObjects, o => o.name == "RedObject(Clone)");
		Assert.Equal(2, Animation("Moon"));

		Wait(1.5f);
		Miss();
		// A start from the game-over screen must reset the score and the moon's animation in the
		// same way.
		Button("startGame");
		Assert.False(Find("GameOver").activeSelf);
		Assert.Equal("0", Text("Score"));
		Assert.Equal(2, Animation("Moon"));

		// As with resume, replaying before the pause takes hold must leave the time scale at 1
		// half a second later.
		Button("pauseGame");
		Wait(0.2f);
		Button("replayGame");	//before time freezes
		Wait(0.5f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SoundSwitchIsSavedAndStopsOrStartsTheMusic () {
		// The fresh launch starts with sound on, so the first switch turns it off and the second
		// turns it back on, restarting only the menu music.
		Button("switchSoundValue");
		Assert.False(DataManagerScript.instance.getSoundValue());
		Assert.False(Playing("MainMenuMusic"));
		Assert.True(Find("SoundOff").activeSelf && !Find("SoundOn").activeSelf);
		Button("switchSoundValue");
		Assert.True(DataManagerScript.instance.getSoundValue());
		Assert.True(Playing("MainMenuMusic") && !Playing("GamePlayMusic"));
		Assert.True(Find("SoundOn").activeSelf && !Find("SoundOff").activeSelf);
	}

	[Fact]
	public void AnimationSwitchIsSavedAndPicksTheSinging () {
		// With singing off, play shows animation 7; switched on mid-game, the moon shows 3 once
		// the hit's freeze is over.
		Button("switchAnimationValue");
		Assert.False(DataManagerScript.instance.getSingingValue());
		Assert.True(Find("AnimationOff").activeSelf && !Find("AnimationOn").activeSelf);
		StartGame();
		Assert.Equal(7, Animation("Moon"));
		Button("switchAnimationValue");
		Assert.True(DataManagerScript.instance.getSingingValue());
		Assert.True(Find("AnimationOn").activeSelf && !Find("AnimationOff").activeSelf);
		Fire(0, 0);
		Wait(1.1f);
		Assert.Equal(3, Animation("Moon"));
	}

	[Fact]
	public void InstructionsSwitchShowsTheInstructionsAgain () {
		StartGame();
		// Relaunching keeps PlayerPrefs, which only the constructor clears, so the instruction
		// StartGame marked as shown now reads as off.
		Launch();
		Assert.True(Find("InstructionOff").activeSelf && !Find("InstructionOn").activeSelf);
		Button("activateInstruction");
		Assert.True(Find("InstructionOn").activeSelf && !Find("InstructionOff").activeSelf);
		Button("startGame");
		Assert.True(Find("TapInstruction").activeSelf);
	}

	[Fact]
	public void EscapeReloadsFromGameOverAndQuitsFromTheMenu () {
		StartGame();
		Miss();
		UIMAnagerScript before = UIMAnagerScript.instance;
		// On the game-over screen Escape takes one frame to rebuild the scene, destroying the old
		// UI manager; on the menu it sets the quit flag within Press itself, with no frame.
		Player.Press(KeyCode.Escape);
		Player.Frame();
		Assert.False(before);
		Assert.True(Find("MainMenu").activeSelf && !Find("GamePlay").activeSelf);
		Assert.False(Player.quit);
		Player.Press(KeyCode.Escape);
		Assert.True(Player.quit);
	}
}
