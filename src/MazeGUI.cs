/*
 * Immediate-mode menu for the maze demo. Before a maze exists it shows sliders and toggles for
 * size and options, plus a button that hands them to MazeShower; afterwards it shows a summary
 * panel whose Back button reloads the scene. The settings are static, so they survive that reload
 * and the menu reopens with the last choices.
 */
using UnityEngine;
using System;

public class MazeGUI : MonoBehaviour {
	public MazeShower shower;
	public GUIStyleAsset titleStyle;

	public Maze.GenerationType generationType {
		get {
			// The breadthFirst toggle picks between the two generation types.
			return breadthFirst ? Maze.GenerationType.BREADTH_FIRST : Maze.GenerationType.GREEDY;
		}
	}

	/// <summary>
	/// Stored as floats because the sliders work on floats; they are rounded when the maze is
	/// generated.
	/// </summary>
	public static float width = 25;
	public static float height = 25;
	
	public static bool stepWise = true;
	public static bool shaked = true;
	public static bool breadthFirst = true;

	protected void OnGUI() {
		if(shower.maze == null) {
			ShowStartGUI();
		} else {
			ShowMazeInfo();
		}
	}

	private void ShowStartGUI() {
		int width = 250;
		int height = 400;

		Rect rect = new Rect(Screen.width / 2f - width / 2f, Screen.height / 2f - height / 2f, width, height);
		Rect scaledRect = Mathr.ScaleInside(rect, new Vector2(0.5f, 0.5f), 1.1f);
		
		RectDraw.DrawRect(scaledRect, new Color(0.1f, 0.1f, 0.1f, 0.65f));
		RectDraw.DrawRect(scaledRect, Color.white, 1);
		
		GUILayout.BeginArea(rect);
		GUILayout.Label("MazeGenerator by Alex Sample\nwww.mazemaker.example", titleStyle.guiStyle);

		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Width");
		// Size is limited to 5..75 cells per side.
		MazeGUI.width = GUILayout.VerticalSlider(MazeGUI.width, 5, 75);
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUILayout.Label("Height");
		MazeGUI.height = GUILayout.VerticalSlider(MazeGUI.height, 5, 75);
		GUILayout.EndHorizontal();

		MazeGUI.stepWise = GUILayout.Toggle(MazeGUI.stepWise, "Stepwise Generation");
		MazeGUI.shaked = GUILayout.Toggle(MazeGUI.shaked, "Randomly Shaked Grid");
		// The toggle label shows the type currently selected.
		MazeGUI.breadthFirst = GUILayout.Toggle(MazeGUI.breadthFirst, "Generation Type: " + generationType.ToString());

		GUILayout.FlexibleSpace();

		if(GUILayout.Button("Generate Maze")) {
			// Rounded before use so the summary shows the same whole numbers the maze was built
			// with: 24.6 becomes 25.
			MazeGUI.width = Mathf.RoundToInt(MazeGUI.width);
			MazeGUI.height = Mathf.RoundToInt(MazeGUI.height);
			shower.StartProcess((int) MazeGUI.width, (int) MazeGUI.height, generationType, MazeGUI.stepWise, MazeGUI.shaked);
		}

		GUILayout.EndArea();
	}

	private void ShowMazeInfo() {
		int width = 400;
		int height = 110;
		
		// Placed centred horizontally, 10 pixels from the top, leaving the maze view free.
		Rect rect = new Rect(Screen.width / 2f - width / 2f, 10, width, height);
		Rect scaledRect = Mathr.ScaleInside(rect, new Vector2(0.5f, 0.5f), 1.1f);
		
		RectDraw.DrawRect(scaledRect, new Color(0.1f, 0.1f, 0.1f, 0.65f));
		RectDraw.DrawRect(scaledRect, Color.white, 1);
		
		GUILayout.BeginArea(rect);
		GUILayout.Label("MazeGenerator by Alex Sample\nwww.mazemaker.example", titleStyle.guiStyle);

		GUILayout.Label("width: " + MazeGUI.width + " height: " + MazeGUI.height + " stepwise: " + stepWise.ToString() + " shaked: " + shaked.ToString() + " generationtype: " + generationType.ToString());

		if(GUILayout.Button("Back")) {
			// Reloading the scene recreates the scene objects, so the start menu shows again while
			// the static settings are kept.
			Application.LoadLevel(Application.loadedLevel);
		}

		GUILayout.EndArea();
	}
}
