/*
 * Builds the game's scene in code for Player.Launch and LoadScene, which run it with the building
 * flag set, so SetActive and AddComponent here call no script. Make creates each object under its
 * parent, and the script fields are then filled as the inspector would. LoadScene then wakes
 * scripts only on objects active in the hierarchy, in creation order. Objects made inactive, or
 * placed under an inactive parent, stay asleep until a later SetActive enables them.
 */
using UnityEngine;

/// <summary>
/// CLASS NAME : Scene
/// 
/// DESCRIPTION : Builds the game's scene in code and wires it as the inspector would.
/// Screen 1080 x 1920, orthographic camera of size 8: 120 pixels a world unit. Sprites and sounds are blank.
/// </summary>
public static class Scene {

	public static void Build () {

		Screen.width = 1080;
		Screen.height = 1920;
		// At 8 units of half-height over 1920 pixels, a unit is 120 pixels, so the view spans x
		// from -4.5 to 4.5 and y from -8 to 8; Camera.main scans objects in creation order for an
		// enabled, active camera.
		Make("Main Camera", null, 0, 0, -10).AddComponent<Camera>().orthographicSize = 8;

		GameObject prefabs = Make("Prefabs", null, 0, 0, 0, false);	//never runs, and Find skips it
		GameObject trackSetter = Make("TrackSetter", prefabs, 0, 0, 0);
		GameObject smoke = Make("Smoke", prefabs, 0, 0, 0);
		// RedObject is active itself, so Instantiate copies it to the root still active and the
		// copy's scripts wake there, though this one under Prefabs never runs.
		GameObject redObject = Make("RedObject", prefabs, 0, 0, 0);
		redObject.AddComponent<RedObjectScript>();
		redObject.AddComponent<Rigidbody2D>().isKinematic = true;
		redObject.AddComponent<CircleCollider2D>().radius = 0.5f;
		redObject.AddComponent<Animator>();

		GameObject mainMenu = Make("MainMenu", null, 0, 0, 0);
		GameObject gamePlay = Make("GamePlay", null, 0, 0, 0, false);
		GameObject pause = Make("Pause", null, 0, 0, -3, false);
		Make("PauseLogo", pause, 0, 0, 0).AddComponent<PauseScript>();	//it places itself
		GameObject gameOver = Make("GameOver", null, 0, 0, -6, false);
		// Taps reach the lowest-z collider under the point, triggers included, so this box at z -6
		// takes them before TouchArea at -5.
		BoxCollider2D gameOverBlock = gameOver.AddComponent<BoxCollider2D>();	//in front of the touch area
		gameOverBlock.size = new Vector2(9, 16);
		gameOverBlock.isTrigger = true;

		GameObject missile = Make("Missile", gamePlay, 0, -7, -3, false);
		missile.tag = "Missile";
		// This one PlaneScript is also handed to MoonScript and to the UI manager, and
		// GameManagerScript reaches it through MoonScript.
		PlaneScript plane = missile.AddComponent<PlaneScript>();
		missile.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.6f);
		missile.AddComponent<Rigidbody2D>().isKinematic = true;
		GameObject tapInstruction = Make("TapInstruction", gamePlay, 0, -4, -2, false);
		GameObject touchArea = Make("TouchArea", gamePlay, 0, 0, -5);
		TouchManager touch = touchArea.AddComponent<TouchManager>();
		touch.missile = missile;
		touch.touchManagerInstruction = tapInstruction;
		BoxCollider2D touchBox = touchArea.AddComponent<BoxCollider2D>();
		// 9 by 16 units is the whole screen, and as a trigger it joins no collision but still gets
		// taps. A tap at pixel (540, 120) lands at world (0, (120 - 960) / 120) = (0, -7), the
		// missile's spot, but this box at z -5 is in front of the missile at -3.
		touchBox.size = new Vector2(9, 16);
		touchBox.isTrigger = true;
		// Walls have no Rigidbody2D, so a hit on one is reported only against a body that is not
		// kinematic.
		Wall("Top", gamePlay, 0, 7, 10, 0.2f);
		Wall("Bottom", gamePlay, 0, -5, 10, 0.2f);
		Wall("Left", gamePlay, -4.5f, 0, 0.2f, 16);
		Wall("Right", gamePlay, 4.5f, 0, 0.2f, 16);

		GameObject moon = Make("Moon", null, 0, 1.163489f, -1);
		MoonScript moonScript = moon.AddComponent<MoonScript>();
		moon.AddComponent<Rigidbody2D>().isKinematic = true;
		moon.AddComponent<CircleCollider2D>().radius = 1;
		moon.AddComponent<SpriteRenderer>().sprite = new Sprite();
		moonScript.moonAnimator = moon.AddComponent<Animator>();
		moonScript.opendEyeMoonSprite = new Sprite();
		moonScript.particle = Make("MoonParticle", moon, 0, 0, -0.1f);
		moonScript.SmokeParticle = smoke;
		moonScript.touchmanagerobject = touchArea;
		moonScript.missileScriptRef = plane;
		EyesFollowScript eyes = moon.AddComponent<EyesFollowScript>();
		eyes.pupils = new GameObject[] {
			Make("LeftPupil", Make("LeftEye", moon, -0.35f, 0.3f, -0.1f), 0, 0, -0.1f),
			Make("RightPupil", Make("RightEye", moon, 0.35f, 0.3f, -0.1f), 0, 0, -0.1f) };

		GameObject managers = Make("Managers", null, 0, 0, 0);
		// Awake runs in AddComponent order here, so DataManagerScript.instance is still unset
		// during UIMAnagerScript's Awake; Start, called by the first Frame, comes after every
		// Awake.
		UIMAnagerScript ui = managers.AddComponent<UIMAnagerScript>();
		ui.MainMenu = mainMenu;
		ui.GamePlay = gamePlay;
		ui.Pause = pause;
		ui.GameOver = gameOver;
		ui.tracksetterPrefeb = trackSetter;
		ui.isHighScore = Make("HighScoreBadge", gameOver, 0, 3, 0, false);
		ui.soundOnSprite = Make("SoundOn", mainMenu, -2, -4, 0);
		ui.soundOffSprite = Make("SoundOff", mainMenu, -2, -4, 0, false);
		ui.animationOnSprite = Make("AnimationOn", mainMenu, 0, -4, 0);
		ui.animaitionOffSprite = Make("AnimationOff", mainMenu, 0, -4, 0, false);
		ui.instructionOnSprite = Make("InstructionOn", mainMenu, 2, -4, 0);
		ui.instructionOffSprite = Make("InstructionOff", mainMenu, 2, -4, 0, false);
		ui.arrowScriptRef = plane;
		ui.avgScore = Make("AverageScore", gameOver, 0, 0, 0).AddComponent<TextMesh>();
		ui.yourScore = Make("YourScore", gameOver, 0, 1, 0).AddComponent<TextMesh>();
		managers.AddComponent<DataManagerScript>();
		SoundManagerScript sound = managers.AddComponent<SoundManagerScript>();
		sound.mainMenuMusic = Sound("MainMenuMusic", managers, true);
		sound.ClickSound = Sound("ClickSound", managers, false);
		sound.GamePlayMusic = Sound("GamePlayMusic", managers, true);
		sound.DevilLaugh = Sound("DevilLaugh", managers, false);
		sound.BossHit = Sound("BossHit", managers, false);
		sound.arrowThrow = Sound("ArrowThrow", managers, false);
		sound.devilPopupSound = Sound("DevilPopupSound", managers, false);
		sound.MissLaugh = Sound("MissLaugh", managers, false);
		GameManagerScript rules = managers.AddComponent<GameManagerScript>();
		rules.first = tapInstruction;
		rules.third = Make("X2Instruction", gamePlay, 0, -3, -2, false);
		rules.redObjectPrefab = redObject;
		rules.redObjectContainer = Make("RedObjects", null, 0, 0, 0);
		rules.lifeObject = Make("Life", gamePlay, 3.5f, 7.5f, -2, false);
		managers.AddComponent<GoogleMobileAdsDemoScript>();

		// ScoreManager is active itself, so its scripts wake when GamePlay is set active, while
		// Missile and the others made inactive stay asleep then.
		GameObject score = Make("ScoreManager", gamePlay, 0, 0, 0);
		ScoreManagerScript scoreScript = score.AddComponent<ScoreManagerScript>();
		scoreScript.moonObject = moon;
		scoreScript.scoreTextMesh = Make("Score", score, 0, 7.5f, -2).AddComponent<TextMesh>();
		scoreScript.singleScore = Make("SingleScore", score, 0, 6.8f, -2).AddComponent<TextMesh>();
		scoreScript.highScore = Make("Best", score, -3, 7.5f, -2).AddComponent<TextMesh>();
		scoreScript.scoreMultiplierObject = Make("ScoreMultiplier", score, 3, 6.8f, -2);
		scoreScript.scoreMultiplierObject.AddComponent<Animator>();
		GameObject banner = Make("HighScoreBanner", score, 0, 5, -2, false);
		scoreScript.HighScoreObj = banner;
		HighScoreAnimation bannerScript = banner.AddComponent<HighScoreAnimation>();
		bannerScript.HighScoreObject = Make("Banner", banner, 4.5f, 0, 0, false);
		bannerScript.ParticleArray = new GameObject[] { Make("BannerParticles", banner, 0, 0, 0, false) };
	}

	static GameObject Make (string name, GameObject parent, float x, float y, float z, bool active = true) {
		GameObject made = new GameObject(name);
		// The parent goes first, since setting it keeps the world position; the next line then
		// makes x, y and z relative to it, so LeftPupil sits at the moon's position plus (-0.35,
		// 0.3, -0.2).
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		made.SetActive(active);
		return made;
	}

	static void Wall (string name, GameObject parent, float x, float y, float width, float height) {
		Make(name, parent, x, y, 0).AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}

	static AudioSource Sound (string name, GameObject parent, bool music) {
		AudioSource source = Make(name, parent, 0, 0, 0).AddComponent<AudioSource>();
		source.loop = music;
		return source;
	}
}
