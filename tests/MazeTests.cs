/*
 * Checks the maze generator and the scene that shows it. The first test runs the Maze class alone
 * until Step returns false, then walks each tile's connection chain. The other tests set the
 * MazeGUI statics or a GUILayout click, play frames, and read what Program, GUI and Gizmos
 * recorded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in holds one scene in static state, so tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MazeTests {
	[Fact]
	public void EachGenerationTypeCarvesASpanningTreeFromTheCenter() {
		foreach(Maze.GenerationType type in new[] { Maze.GenerationType.GREEDY, Maze.GenerationType.BREADTH_FIRST }) {
			Engine.Load(Program.BuildScene);
			Maze maze = new Maze(7, 5, type, true);
			while(maze.Step()) { }

			foreach(MazeTile tile in maze.All()) {
				Assert.Equal(tile.p.Equals(maze.center), tile.connection == null);
				MazeTile step = tile;
				// 35 is the tile count of 7 by 5, so a longer chain would mean a cycle. Each hop
				// lowers dist by exactly one, so dist is the depth below the center.
				for(int i = 0; i < 35 && step.connection != null; i++) {
					Assert.Equal(step.connection.dist + 1, step.dist);
					step = step.connection;
				}
				Assert.Equal(maze.center, step.p);
			}
		}
	}

	[Fact]
	public void InstantMazeIsDrawnAndBackReturnsToTheStartPanelWithTheSettingsKept() {
		Engine.Load(Program.BuildScene);
		MazeGUI.width = 6;
		MazeGUI.height = 5;
		MazeGUI.stepWise = false;
		MazeGUI.shaked = true;
		MazeGUI.breadthFirst = false;
		Program.GenerateMaze();

		Point[][] connections = Program.Connections();
		// A spanning tree over 6 by 5 tiles has 30 - 1 = 29 edges.
		Assert.Equal(29, connections.Length);
		foreach(Point tile in new Maze(6, 5, Maze.GenerationType.GREEDY, false).AllPoints()) {
			Point step = tile;
			// Each point follows the connection that starts at it toward (3, 2), the root for 6 by
			// 5, within 30 hops.
			for(int i = 0; i < 30 && !step.Equals(new Point(3, 2)); i++) {
				step = connections.First(c => c[0].Equals(step))[1];
			}
			Assert.Equal(new Point(3, 2), step);
		}
		Assert.Contains("width: 6 height: 5 stepwise: False shaked: True generationtype: GREEDY", GUI.drawn);
		Assert.Equal(29, Gizmos.drawn.Count(d => d.StartsWith("line ")));
		Assert.Contains(Gizmos.drawn, d => d.StartsWith("sphere " + Color.red));

		// Back clears the lines and the shower's maze on the next frame. The start panel follows a
		// frame later, with its sliders still at 6 and 5 in a range of 5 to 75.
		GUILayout.click = "Back";
		Engine.PlayFrame();
		Assert.Empty(Object.FindObjectsOfType<LineRenderer>());
		Assert.Null(Object.FindObjectsOfType<MazeShower>().Single().maze);
		Engine.PlayFrame();
		Assert.Equal(new[] { "slider 6 of 5 to 75", "slider 5 of 5 to 75", "[ ] Stepwise Generation" }, new[] { GUI.drawn[2], GUI.drawn[4], GUI.drawn[5] });

		// A width above the slider range is clamped to 75 on the next frame.
		MazeGUI.width = 100;
		Engine.PlayFrame();
		Assert.Equal(75, MazeGUI.width);
	}

	[Fact]
	public void StepwiseGenerationAddsATileAFrameUnderTheSphere() {
		Engine.Load(Program.BuildScene);
		MazeGUI.width = 5;
		MazeGUI.height = 5;
		MazeGUI.stepWise = true;
		MazeGUI.breadthFirst = true;
		GUILayout.click = "Generate Maze";
		Engine.PlayFrame();

		MazeShower shower = Object.FindObjectsOfType<MazeShower>().Single();
		for(int frame = 0; frame < 25; frame++) {
			Engine.PlayFrame();
			// One connection is added per frame, so frame n shows n edges. Frame 24 shows 24
			// edges, the full tree over 5 by 5.
			Assert.Equal(frame, Program.Connections().Length);
			Assert.Equal(shower.maze.currentTile.GetWorldPosition(), shower.sphere.position);
		}
	}

	[Fact]
	public void BeforeAnyMazeTheStartPanelAndTheGrayGroundAreDrawn() {
		Engine.Load(Program.BuildScene);
		Engine.PlayFrame();

		Assert.Contains("[Generate Maze]", GUI.drawn);
		Assert.Contains(Gizmos.drawn, d => d.StartsWith("cube " + Color.gray));
	}
}
