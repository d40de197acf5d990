/*
 * Exercises the scripted Game scene through the same host the example uses. Each test builds a new
 * scene, feeds Frame arguments such as key names, trigger tags, button names or "wait", then
 * checks the ball, prefabs, lights, sounds, scene name and time scale. "wait" matches no branch in
 * Frame, so it only advances a frame. A sound counts as played only if it started in the latest
 * frame, because Frame clears every isPlaying first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the Game scene as the example wires it.
public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test gets its own Game, whose constructor
	/// clears the scene list and resets the time scale and scene name left by the previous test.
	/// </summary>
	readonly Game game = new Game();
	Sphere ball => game.ball;

	/// <summary>
	/// Reads the prefab's shared colour, the same value the frame summary reports for the grounds.
	/// </summary>
	static Color Shared(GameObject prefab) => prefab.GetComponent<Renderer>().sharedMaterial.color;

	void LayAllTiles()
	{
		// Runs frames until every one of the four ground tags has at least one active object,
		// giving up after 200 frames so a spawner that never lays a colour ends the loop and lets
		// the assertions fail.
		for (int i = 0; i < 200 && Game.Tags.Take(4).Any(t => GameObject.FindGameObjectsWithTag(t).Length == 0); i++)
			game.Frame("wait");
	}

	[Fact]
	public void StartColoursTheGroundAndLightsAndPlaysTheAmbientSound()
	{
		// Expects Start, sent by the constructor, to colour the three ground prefabs and to leave
		// both lights white.
		Assert.Equal(Color.green, Shared(ball.GreenGroundPrefab));
		Assert.Equal(Color.red, Shared(ball.RedGroundPrefab));
		Assert.Equal(Color.blue, Shared(ball.BlueGroundPrefab));
		Assert.Equal(Color.white, ball.Light1.color);
		Assert.Equal(Color.white, ball.Light2.color);
		Assert.True(ball.AmbientLight.isPlaying);
	}

	[Fact]
	public void BallRollsAlongMinusXAndLogsTheScore()
	{
		// Console output is captured only for these two frames and restored before asserting; the
		// returned summaries are not printed here, so the log holds only what the scripts and
		// Frame write.
		var console = System.Console.Out;
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		game.Frame("wait");
		game.Frame("wait");
		System.Console.SetOut(console);
		Assert.Equal(-2.004f, ball.transform.position.x, 4);
		// Exactly two lines reading 100 are expected, one score line per frame.
		Assert.Equal(2, log.ToString().Split('\n').Count(line => line.Trim() == "100"));
	}

	[Fact]
	public void SteeringKeysGiveImpulses()
	{
		game.Frame("A");
		// A alone gives -3 on z; two D presses then bring it to 3, which means each D adds 3: -3 +
		// 3 + 3 = 3.
		Assert.Equal(-3, ball.rb.velocity.z);
		game.Frame("D");
		game.Frame("D");
		Assert.Equal(3, ball.rb.velocity.z);
		game.Frame("Space");
		Assert.Equal(3, ball.rb.velocity.y);
		Assert.True(ball.balljump.isPlaying);
	}

	[Fact]
	public void ColourKeysTintTheBallAndBothLights()
	{
		foreach (var (key, colour) in new[] { ("Q", Color.red), ("W", Color.blue), ("E", Color.green) })
		{
			game.Frame(key);
			// The material property copies the shared material once; later reads return that same
			// copy, so each key's tint is checked on it.
			Assert.Equal(colour, ball.rend.material.color);
			Assert.Equal("Specular", ball.rend.material.shader.name);
			Assert.Equal(colour, ball.Light1.color);
			Assert.Equal(colour, ball.Light2.color);
			Assert.True(ball.ballcolor.isPlaying && ball.lightswitch.isPlaying);
		}
	}

	[Fact]
	public void LandingKeepsTheScoreOnAMatchAndHalvesItOnAMismatch()
	{
		// Tiles must exist first, because entering a ground tag needs an active object with that
		// tag.
		LayAllTiles();
		// An odd score shows the rounding: half of 45 is 22.5, and the test expects 23.
		ball.score = 45;
		// E turns the ball green so the next landing on GreenGround is a match.
		game.Frame("E");
		game.Frame("GreenGround");
		Assert.Equal(45, ball.score);
		Assert.True(ball.ballLand.isPlaying && ball.ballroll.isPlaying && ball.matchsuccess.isPlaying);
		Assert.False(ball.yellowcube.isPlaying);
		game.Frame("RedGround");
		Assert.Equal(23, ball.score);
		Assert.True(ball.matchfail.isPlaying);
		// Gray counts as neither match nor mismatch: the score stays and the ball rolls without
		// the landing sound.
		game.Frame("GrayGround");
		Assert.Equal(23, ball.score);
		Assert.True(ball.ballroll.isPlaying);
		Assert.False(ball.ballLand.isPlaying);
	}

	[Fact]
	public void YellowCubeGivesTwentyAndHides()
	{
		// Last picks the same cube that Frame's LastOrDefault enters.
		var cube = GameObject.FindGameObjectsWithTag("YellowCube").Last();
		game.Frame("YellowCube");
		Assert.Equal(120, ball.score);
		Assert.True(ball.yellowcube.isPlaying);
		Assert.False(cube.activeSelf);
	}

	[Fact]
	public void PurpleCubeHidesAndTurnsTheGroundGray()
	{
		var cube = GameObject.FindGameObjectsWithTag("PurpleCube").Last();
		game.Frame("PurpleCube");
		Assert.Equal(100, ball.score);
		Assert.False(cube.activeSelf);
		Assert.True(ball.purplecube.isPlaying && ball.SpecialMode.isPlaying);
		Assert.All(new[] { ball.GreenGroundPrefab, ball.RedGroundPrefab, ball.BlueGroundPrefab }, p => Assert.Equal(Color.gray, Shared(p)));
	}

	[Fact]
	public void GameOverLoadsAt24NotAt25()
	{
		// 25 is the last score that keeps the Game scene; one less loads GameOver.
		ball.score = 25;
		game.Frame("wait");
		Assert.Equal("Game", Application.loadedLevelName);
		ball.score = 24;
		game.Frame("wait");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesAndResResumes()
	{
		game.Frame("Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Pause", Application.loadedLevelName);
		game.Frame("Res");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void ChangeLoadsTheSceneByIndex()
	{
		// The number after "change=" is parsed and loaded by build index, which the host stores as
		// its text.
		game.Frame("change=2");
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Exit")]
	[InlineData("ClickExits")]
	public void QuitButtonsQuit(string button)
	{
		game.Frame(button);
		Assert.True(game.quit);
	}

	[Fact]
	public void GroundSpawnerLaysAllFourColoursTwentyApart()
	{
		LayAllTiles();
		// Tiles are kept in creation order, so neighbours in the list are consecutive spawns, each
		// expected 20 further along minus x to one decimal.
		var tiles = GameObject.all.Where(g => g.tag.EndsWith("Ground")).ToList();
		Assert.All(Game.Tags.Take(4), t => Assert.Contains(tiles, g => g.CompareTag(t)));
		for (int i = 1; i < tiles.Count; i++)
			Assert.Equal(-20, tiles[i].transform.position.x - tiles[i - 1].transform.position.x, 1);
	}

	[Fact]
	public void CubeSpawnersMoveTheirLaneUpDownOrNot()
	{
		// Fifty frames leave enough spawned cubes to see every lane move; the engine's random
		// source has a fixed seed, so the run repeats.
		for (int i = 0; i < 50; i++)
			game.Frame("wait");
		foreach (var (tag, step, lane) in new[] { ("YellowCube", -10f, 1f), ("PurpleCube", -100f, 0.5f) })
		{
			var cubes = GameObject.all.Where(g => g.CompareTag(tag)).Select(g => g.transform.position).ToList();
			for (int i = 1; i < cubes.Count; i++)
				Assert.Equal(step, cubes[i].x - cubes[i - 1].x);
			// The distinct lane changes, sorted, must be exactly down, none and up: each occurs
			// and no other.
			Assert.Equal(new[] { -lane, 0, lane }, cubes.Skip(1).Select((p, i) => p.z - cubes[i].z).Distinct().OrderBy(z => z));
		}
	}

	[Fact]
	public void WallsStepFiveAlongMinusX()
	{
		// After one frame each wall has two clones, at x 0 and then -5 in creation order.
		game.Frame("wait");
		foreach (var name in new[] { "WallLeft(Clone)", "WallRight(Clone)" })
			Assert.Equal(new[] { 0f, -5f }, GameObject.all.Where(g => g.name == name).Select(g => g.transform.position.x));
	}

	[Fact]
	public void CubesSpinTenDegreesAFrame()
	{
		// Two frames at ten degrees each give 20 on the y angle of the first cube of each colour.
		game.Frame("wait");
		game.Frame("wait");
		foreach (var tag in new[] { "YellowCube", "PurpleCube" })
			Assert.Equal(20, GameObject.FindGameObjectsWithTag(tag).First().transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void ViewMovesForwardEachFrame()
	{
		game.Frame("wait");
		Assert.Equal(1.002f, Object.FindObjectOfType<Camera>().transform.position.z, 4);
		Assert.Equal(1, Object.FindObjectOfType<Score>().transform.position.z);
	}
}
