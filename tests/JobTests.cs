using System.Linq;
using UnityEngine;
using Xunit;

// The jobs share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the Game scene as the example wires it.
public class JobTests
{
	readonly Game game = new Game();
	Sphere ball => game.ball;

	static Color Shared(GameObject prefab) => prefab.GetComponent<Renderer>().sharedMaterial.color;

	[Fact]
	public void StartColoursTheGroundAndLightsAndPlaysTheAmbientSound()
	{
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
		var console = System.Console.Out;
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		game.Frame("wait");
		game.Frame("wait");
		System.Console.SetOut(console);
		Assert.Equal(-2.004f, ball.transform.position.x, 4);
		Assert.Equal(2, log.ToString().Split('\n').Count(line => line.Trim() == "100"));
	}

	[Fact]
	public void SteeringKeysGiveImpulses()
	{
		game.Frame("A");
		Assert.Equal(-3, ball.darth.velocity.z);
		game.Frame("D");
		game.Frame("D");
		Assert.Equal(3, ball.darth.velocity.z);
		game.Frame("Space");
		Assert.Equal(3, ball.darth.velocity.y);
		Assert.True(ball.balljump.isPlaying);
	}

	[Fact]
	public void ColourKeysTintTheBallAndBothLights()
	{
		foreach (var (key, colour) in new[] { ("Q", Color.red), ("W", Color.blue), ("E", Color.green) })
		{
			game.Frame(key);
			Assert.Equal(colour, ball.rend.material.color);
			Assert.Equal("Specular", ball.rend.material.shader.name);
			Assert.Equal(colour, ball.Light1.color);
			Assert.Equal(colour, ball.Light2.color);
			Assert.True(ball.ballcolor.isPlaying && ball.lightswitch.isPlaying);
		}
	}



	[Fact]
	public void PurpleCubeHidesAndTurnsTheGroundGray()
	{
		var cube = GameObject.FindGameObjectsWithTag("PurpleCube").Last();
		game.Frame("PurpleCube");
		Assert.False(cube.activeSelf);
		Assert.True(ball.purplecube.isPlaying && ball.SpecialMode.isPlaying);
		Assert.All(new[] { ball.GreenGroundPrefab, ball.RedGroundPrefab, ball.BlueGroundPrefab }, p => Assert.Equal(Color.gray, Shared(p)));
	}

	[Fact]
	public void GameOverLoadsAt24NotAt25()
	{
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
	public void WallsStepFiveAlongMinusX()
	{
		game.Frame("wait");
		foreach (var name in new[] { "WallLeft(Clone)", "WallRight(Clone)" })
			Assert.Equal(new[] { 0f, -5f }, GameObject.all.Where(g => g.name == name).Select(g => g.transform.position.x));
	}

	[Fact]
	public void CubesSpinTenDegreesAFrame()
	{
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
