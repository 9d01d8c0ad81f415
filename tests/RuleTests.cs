/*
 * Checks the rules the job tests rest on, each from a fresh launch through the Play helpers:
 * points per height band and the counting-up score, the red object's rebounds off walls, a spare
 * life absorbing a red-object hit, and how often game over asks for an interstitial.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests : Play {

	[Fact]
	public void HitsScoreByHeightBandAndTheScoreCountsUpToTheTotal () {
		StartGame();
		Fire(0, 5.5f);
		Assert.Equal("+10", Text("SingleScore"));
		Fire(0, 0);
		Assert.Equal("+5", Text("SingleScore"));
		Fire(0, -4);
		Assert.Equal("+1", Text("SingleScore"));
		// Bands: 5.5 gives 10, 0 gives 5 and -4 gives 1, for 16 in all; the shown score must rise
		// to 16 within sixty frames and never pass it.
		for(int frame = 0; frame < 60; frame++) {
			Player.Frame();
			Assert.True(int.Parse(Text("Score")) <= 16);
		}
		Assert.Equal("16", Text("Score"));
	}

	[Fact]
	public void RedObjectBouncesOffTheFourWalls () {
		Button("startGame");
		// Ten tap counts are added directly, with no missile, to bring out the red object.
		for(int hit = 0; hit < 10; hit++) {
			GameManagerScript.instance.incrementTapCounter();
		}
		Wait(1.2f);
		GameObject red = Find("RedObject(Clone)");
		// Speeds of 3.4 per axis come back with the component along the wall at 1.7 and the one
		// into the wall reversed to between 1.3 and 3.2, e.g. (3.4, 3.4) at the top becomes (1.7,
		// between -3.2 and -1.3).
		Vector2 top = Bounce(red, new Vector3(1, 6.3f, 0), new Vector2(3.4f, 3.4f));
		Assert.True(top.x == 1.7f && top.y <= -1.3f && top.y >= -3.2f);
		Vector2 bottom = Bounce(red, new Vector3(1, -4.3f, 0), new Vector2(-3.4f, -3.4f));
		Assert.True(bottom.x == -1.7f && bottom.y >= 1.3f && bottom.y <= 3.2f);
		Vector2 left = Bounce(red, new Vector3(-3.8f, 0, 0), new Vector2(-3.4f, 3.4f));
		Assert.True(left.y == 1.7f && left.x >= 1.3f && left.x <= 3.2f);
		Vector2 right = Bounce(red, new Vector3(3.8f, 0, 0), new Vector2(3.4f, -3.4f));
		Assert.True(right.y == -1.7f && right.x <= -1.3f && right.x >= -3.2f);
	}

	static Vector2 Bounce (GameObject red, Vector3 from, Vector2 velocity) {
		// The moon is stopped near the centre, so only the red object moves during the 0.1 s.
		MoonScript.instace.appliedForceVelocity = Vector2.zero;
		MoonScript.instace.transform.position = new Vector3(0, 1, -1);
		red.transform.position = from;
		red.GetComponent<Rigidbody2D>().velocity = velocity;
		Wait(0.1f);
		return red.GetComponent<Rigidbody2D>().velocity;
	}

	[Fact]
	public void SpareLifeTakesARedObjectHit () {
		StartGame();
		// Ten tens reach 10 + 10 + 10 + 7 × 20 = 170, giving the spare life, and the tenth hit
		// brings the red object.
		for(int hit = 0; hit < 10; hit++) {
			Fire(0, 5.5f);
		}
		Assert.True(Find("Life").activeSelf);
		Wait(1.1f);
		GameObject red = Find("RedObject(Clone)");
		MoonScript.instace.transform.position = new Vector3(3, 5, -1);
		Fire(-2, 0, red);
		Assert.Equal(0, MoonScript.instace.missileScriptRef.life);
		Assert.False(Find("Life").activeSelf);
		Wait(1.6f);
		Assert.False(red.activeSelf || Find("GameOver").activeSelf);
	}

	[Fact]
	public void InterstitialOnEverySecondGameOverWhileOnline () {
		StartGame();
		// Over four direct game overs exactly two logs mention the interstitial; with entries two
		// apart equal, only shown-hidden-shown-hidden or its reverse passes.
		bool[] shown = Enumerable.Range(0, 4).Select(n => Log(UIMAnagerScript.instance.gameOver).Contains("interstitial")).ToArray();
		Assert.Equal(2, shown.Count(ad => ad));
		Assert.True(shown[0] == shown[2] && shown[1] == shown[3]);
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.DoesNotContain("interstitial", Log(UIMAnagerScript.instance.gameOver));
	}
}
