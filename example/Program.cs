using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The maze program's start. It does the engine's part and no more: builds the maze scene as a Unity
/// scene holds it and plays it frame by frame, as a user would use it.
/// Arguments, each optional: [width] [height] [stepWise] [shaked] [breadthFirst].
/// </summary>
public static class Program {
	public static void BuildScene() {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject maze = new GameObject("Maze");
		maze.tag = "MazeShower";
		MazeShower shower = maze.AddComponent<MazeShower>();
		shower.mazeMaterial = new Material();
		shower.sphere = new GameObject("Sphere").transform;
		MazeGUI gui = maze.AddComponent<MazeGUI>();
		gui.shower = shower;
		gui.titleStyle = maze.AddComponent<GUIStyleAsset>();
	}

	/// <summary>
	/// Clicks Generate Maze, then plays frames until the LineRenderers join every tile.
	/// </summary>
	public static void GenerateMaze() {
		GUILayout.click = "Generate Maze";
		Engine.PlayFrame();
		int tiles = (int) MazeGUI.width * (int) MazeGUI.height;
		for(int frame = 0; frame == 0 || Connections().Length < tiles - 1 && frame < 10 * tiles; frame++) {
			Engine.PlayFrame();
		}
	}

	/// <summary>
	/// The two tiles that each LineRenderer joins; a tile is drawn within 0.45 of its grid point.
	/// </summary>
	public static Point[][] Connections() {
		return UnityEngine.Object.FindObjectsOfType<LineRenderer>().Select(line => new[] { TileAt(line.GetPosition(0)), TileAt(line.GetPosition(1)) }).ToArray();
	}

	public static Point TileAt(Vector3 position) {
		return new Point(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.z));
	}

	public static void Main(string[] args) {
		Engine.Load(BuildScene);
		Engine.PlayFrame();
		Print("Start panel:");

		if(args.Length > 0) MazeGUI.width = float.Parse(args[0]);
		if(args.Length > 1) MazeGUI.height = float.Parse(args[1]);
		if(args.Length > 2) MazeGUI.stepWise = bool.Parse(args[2]);
		if(args.Length > 3) MazeGUI.shaked = bool.Parse(args[3]);
		if(args.Length > 4) MazeGUI.breadthFirst = bool.Parse(args[4]);
		GenerateMaze();
		Print("Info panel:");

		int width = (int) MazeGUI.width;
		int height = (int) MazeGUI.height;
		char[,] grid = new char[2 * width - 1, 2 * height - 1];
		for(int x = 0; x < 2 * width - 1; x++) {
			for(int y = 0; y < 2 * height - 1; y++) {
				grid[x, y] = x % 2 == 0 && y % 2 == 0 ? 'o' : ' ';
			}
		}
		Point[][] connections = Connections();
		foreach(Point[] tiles in connections) {
			grid[tiles[0].x + tiles[1].x, tiles[0].y + tiles[1].y] = tiles[0].y == tiles[1].y ? '-' : '|';
		}
		Point sphere = TileAt(UnityEngine.Object.FindObjectsOfType<MazeShower>()[0].sphere.position);
		grid[2 * sphere.x, 2 * sphere.y] = '@';

		Console.WriteLine("Maze as its " + connections.Length + " LineRenderers draw it (o a tile, @ the sphere):");
		for(int y = 2 * height - 2; y >= 0; y--) {
			Console.WriteLine("  " + new string(Enumerable.Range(0, 2 * width - 1).Select(x => grid[x, y]).ToArray()));
		}
		Console.WriteLine("The sphere stands on tile " + sphere);

		GUILayout.click = "Back";
		Engine.PlayFrame();
		Engine.PlayFrame();
		Print("Start panel after Back:");
	}

	private static void Print(string title) {
		Console.WriteLine(title);
		foreach(string line in GUI.drawn) {
			Console.WriteLine("  " + line.Replace("\n", "\n  "));
		}
	}
}
