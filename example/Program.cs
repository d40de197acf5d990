// The start: does the engine's part for the scripts. It builds the Game scene as the editor would wire
// it, calls Start on each script, then runs one frame for each command-line argument.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the Game scene and plays the engine's part: Start once per object, then one Update pass
/// per frame.
/// </summary>
public class Game
{
	/// <summary>
	/// The first four tags are ground tiles and the last two are cubes; an argument equal to one of
	/// them enters that object's trigger, and the summary counts active objects per tag.
	/// </summary>
	public static readonly string[] Tags = { "GreenGround", "RedGround", "BlueGround", "GrayGround", "YellowCube", "PurpleCube" };
	public readonly Sphere ball;
	public bool quit;
	/// <summary>
	/// Objects already sent Start, so each gets it once, even when it first turns up or turns
	/// active in a later frame.
	/// </summary>
	readonly HashSet<GameObject> started = new HashSet<GameObject>();

	public static void Main(string[] args)
	{
		var game = new Game();
		foreach (var arg in args)
		{
			System.Console.WriteLine(game.Frame(arg));
			if (game.quit)
			{
				System.Console.WriteLine("the application quits");
				return;
			}
		}
	}

	public Game()
	{
		// The scene list, time scale and scene name are static and outlive a Game, so each new
		// Game resets them before building.
		GameObject.all.Clear();
		Time.timeScale = 1;
		Application.loadedLevelName = "Game";
		Application.quitting += () => quit = true;

		var green = Prefab("GreenGround");
		var red = Prefab("RedGround");
		var blue = Prefab("BlueGround");
		var gray = Prefab("GrayGround");
		// Only gray is coloured here; the other three keep the material's default white until a
		// script colours them.
		gray.GetComponent<Renderer>().sharedMaterial.color = Color.gray;

		var sphere = new GameObject("Sphere");
		sphere.AddComponent<Rigidbody>();
		sphere.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Standard"));
		ball = sphere.AddComponent<Sphere>();
		ball.GreenGroundPrefab = green;
		ball.RedGroundPrefab = red;
		ball.BlueGroundPrefab = blue;
		ball.GrayGroundPrefab = gray;
		// Every public AudioSource field of Sphere gets a source on its own active object named
		// after the field, which is how the summary names the sounds that played.
		foreach (var field in typeof(Sphere).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			field.SetValue(ball, new GameObject(field.Name).AddComponent<AudioSource>());
		ball.Light1 = new GameObject("Light1").AddComponent<Light>();
		ball.Light2 = new GameObject("Light2").AddComponent<Light>();
		ball.score = 100;

		// The ground manager gets the very prefab objects the ball holds, so a colour set on a
		// prefab's shared material through one is seen through the other.
		var ground = new GameObject("GroundManager").AddComponent<GroundManager>();
		ground.GreenGroundPrefab = green;
		ground.RedGroundPrefab = red;
		ground.BlueGroundPrefab = blue;
		ground.GrayGroundPrefab = gray;
		var yellow = Prefab("YellowCube");
		// The script sits on the prefab, so each clone carries its own copy of it.
		yellow.AddComponent<YellowCube>();
		new GameObject("YCubeManager").AddComponent<YCubeManager>().YellowCubePrefab = yellow;
		var purple = Prefab("PurpleCube");
		purple.AddComponent<PurpleCube>();
		new GameObject("PCubeManager").AddComponent<PCubeManager>().PurpleCubePrefab = purple;
		new GameObject("WallL").AddComponent<WallL>().wallLeftPrefab = Prefab("Untagged", "WallLeft");
		new GameObject("WallR").AddComponent<WallR>().wallRightPrefab = Prefab("Untagged", "WallRight");
		new GameObject("Camera").AddComponent<Camera>();
		new GameObject("Score").AddComponent<Score>();
		var canvas = new GameObject("Canvas");
		canvas.AddComponent<pause>();
		canvas.AddComponent<ChangeScene>();
		canvas.AddComponent<ClickExit>();
		canvas.AddComponent<Quit>();

		// A snapshot, since Start may create objects while the list is walked; those get Start in
		// the first Frame. Prefabs left the list, so they never get Start or Update.
		foreach (var g in GameObject.all.ToArray())
			Begin(g);
	}

	// A prefab is an asset, not in the scene.
	static GameObject Prefab(string tag, string name = null)
	{
		var g = new GameObject(name ?? tag) { tag = tag };
		// The constructor put the prefab into the scene; removing it keeps it out of the frame
		// loop and the tag searches.
		GameObject.all.Remove(g);
		g.AddComponent<Collider>();
		g.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Standard"));
		return g;
	}

	void Begin(GameObject g)
	{
		if (started.Add(g))
			g.SendMessage("Start");
	}

	// Hands on the argument, updates every active object, and tells what came out.
	public string Frame(string arg)
	{
		// A paused game with time scale 0 gets a delta time of 0; at scale 1 it is 0.02.
		Time.deltaTime = 0.02f * Time.timeScale;
		// Clearing first makes the summary list only sounds started during this frame.
		foreach (var s in Object.FindObjectsOfType<AudioSource>())
			s.isPlaying = false;
		// The name must match a KeyCode exactly, so "A" is a key while "wait" falls to the last
		// branch and is reported as unknown, yet the frame still runs.
		if (System.Enum.IsDefined(typeof(KeyCode), arg))
			Input.keyDown = System.Enum.Parse<KeyCode>(arg);
		else if (Tags.Contains(arg))
		{
			// The most recently made active object with that tag is the one entered.
			var target = GameObject.FindGameObjectsWithTag(arg).LastOrDefault();
			if (target == null)
				System.Console.WriteLine("no " + arg + " to enter");
			else
				ball.gameObject.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		}
		else if (arg == "Res")
			Object.FindObjectOfType<pause>().Res();
		else if (arg == "Exit")
			Object.FindObjectOfType<Quit>().Exit();
		else if (arg == "ClickExits")
			Object.FindObjectOfType<ClickExit>().ClickExits();
		else if (arg.StartsWith("change=") && int.TryParse(arg.Substring(7), out int n))
			Object.FindObjectOfType<ChangeScene>().change(n);
		else
			System.Console.WriteLine("unknown argument: " + arg);
		// Once quitting, no object updates, but the summary is still returned.
		if (!quit)
			foreach (var g in GameObject.all.ToArray().Where(g => g.activeSelf))
			{
				// An object first seen or first active this frame is sent Start right before its
				// first Update.
				Begin(g);
				g.SendMessage("Update");
			}
		// A key counts as pressed for one frame only.
		Input.keyDown = null;

		var look = ball.GetComponent<Renderer>().sharedMaterial;
		var sounds = Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.gameObject.name);
		var grounds = new[] { ball.GreenGroundPrefab, ball.RedGroundPrefab, ball.BlueGroundPrefab }
			.Select(p => Name(p.GetComponent<Renderer>().sharedMaterial.color));
		return $"{arg}: score {ball.score}, ball {Name(look.color)} {look.shader.name}, lights {Name(ball.Light1.color)} {Name(ball.Light2.color)}, "
			+ $"x {ball.transform.position.x}, velocity {ball.rb.velocity}, camera z {Object.FindObjectOfType<Camera>().transform.position.z}, "
			+ $"scene {Application.loadedLevelName}, time scale {Time.timeScale}, sounds [{string.Join(" ", sounds)}], "
			+ $"ground {string.Join(" ", grounds)}, " + string.Join(" ", Tags.Select(t => $"{t} {GameObject.FindGameObjectsWithTag(t).Length}"));
	}

	/// <summary>
	/// Colours must match exactly; gray with alpha 0.9, for example, reads as "other".
	/// </summary>
	static string Name(Color c) =>
		c == Color.red ? "red" : c == Color.green ? "green" : c == Color.blue ? "blue" : c == Color.gray ? "gray" : c == Color.white ? "white" : "other";
}
