/*
 * Drives the maze and menu scenes through Engine as the input loop would, then checks the
 * generated maze, what walking reveals, the map view, the hint, the exit and the menu buttons. The
 * helpers turn positions into (row, col) cells with the maze's own GetMazeCoord and walk
 * GlobalVars.Maze's wall bits: 1 north, 2 east, 4 south, 8 west. Each test starts from an empty
 * scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The maze and the menu as the example loads and drives them.
/// </summary>
public class SceneTests : Fresh
{
	private static InGameGenLab Maze()
	{
		return (InGameGenLab)Object.FindObjectOfType(typeof(InGameGenLab));
	}

	/// <summary>
	/// Row comes first, matching Engine's Row and Col.
	/// </summary>
	private static (int, int) Cell(GameObject gameObject)
	{
		Vector3 position = gameObject.transform.position;
		return (Maze().GetMazeCoord(position.x, position.z, "y"), Maze().GetMazeCoord(position.x, position.z, "x"));
	}

	private static HashSet<(int, int)> Shown()
	{
		char[,] cells = Engine.Cells(Maze());
		HashSet<(int, int)> shown = new HashSet<(int, int)>();
		foreach (int row in Enumerable.Range(0, cells.GetLength(0)))
			shown.UnionWith(Enumerable.Range(0, cells.GetLength(1)).Where(col => cells[row, col] != '\0').Select(col => (row, col)));
		return shown;
	}

	/// <summary>
	/// A rectangle of cells: Window(2, 1, 4, 4) holds rows 2 to 5 and columns 1 to 4.
	/// </summary>
	private static HashSet<(int, int)> Window(int firstRow, int firstCol, int rows, int cols)
	{
		return Enumerable.Range(firstRow, rows).SelectMany(row => Enumerable.Range(firstCol, cols).Select(col => (row, col))).ToHashSet();
	}

	/// <summary>
	/// The cells reached from start through open walls, going only through the allowed cells.
	/// </summary>
	private static HashSet<(int, int)> Reached((int, int) start, HashSet<(int, int)> allowed)
	{
		// A breadth-first search that steps through a side only when its wall bit is clear and the
		// cell beyond is allowed; cells outside the grid are never allowed, so the search never
		// reads outside the maze.
		int[,] maze = GlobalVars.Maze;
		HashSet<(int, int)> reached = new HashSet<(int, int)> { start };
		Queue<(int, int)> next = new Queue<(int, int)>(reached);
		while (next.Count > 0)
		{
			(int row, int col) = next.Dequeue();
			foreach ((int wall, int toRow, int toCol) in new[] { (1, row - 1, col), (2, row, col + 1), (4, row + 1, col), (8, row, col - 1) })
			{
				if ((maze[row, col] & wall) == 0 && allowed.Contains((toRow, toCol)) && reached.Add((toRow, toCol)))
					next.Enqueue((toRow, toCol));
			}
		}
		return reached;
	}

	private static bool Enabled(string cameraObject)
	{
		return ((Camera)GameObject.Find(cameraObject).GetComponent("Camera")).enabled;
	}

	/// <summary>
	/// In the top view the top camera is on, the first-person camera and fog are off, PanelMap is
	/// shown and the HUD buttons are hidden; the first-person view is the reverse.
	/// </summary>
	private static void AssertView(bool topMap)
	{
		Assert.Equal(topMap, Enabled("TopCam"));
		Assert.Equal(!topMap, Enabled("First Person"));
		Assert.Equal(!topMap, RenderSettings.fog);
		Assert.Equal(topMap, GameObject.Find("PanelMap") != null);
		Assert.All(new[] { "BtnExit", "BtnMap", "TimeCounter" }, name => Assert.Equal(!topMap, GameObject.Find(name) != null));
	}

	[Fact]
	public void NewMazeIsWalledReachableDrawnAndSaved()
	{
		Engine.Load("Scene2");
		int[,] maze = GlobalVars.Maze;
		int last = maze.GetLength(0) - 1;
		Assert.Equal(7, maze.GetLength(1));
		for (int row = 0; row <= last; row++)
		{
			// Every border cell must be closed on the outside.
			Assert.True((maze[row, 0] & 8) != 0 && (maze[row, last] & 2) != 0 && (maze[0, row] & 1) != 0 && (maze[last, row] & 4) != 0);
			for (int col = 0; col < last; col++)
			{
				// A wall is recorded on both of its sides: a cell's east wall matches its right
				// neighbour's west wall, and the transposed check matches south with north.
				Assert.Equal((maze[row, col] & 2) == 0, (maze[row, col + 1] & 8) == 0);
				Assert.Equal((maze[col, row] & 4) == 0, (maze[col + 1, row] & 1) == 0);
			}
		}
		// 9 = north + west of the last cell and 6 = east + south of the cell diagonally before it,
		// so all four must be open.
		Assert.Equal(0, (maze[last, last] & 9) | (maze[last - 1, last - 1] & 6));
		// Every one of the 7 × 7 = 49 cells is reachable from the start.
		Assert.Equal(49, Reached((0, 0), Window(0, 0, 7, 7)).Count);
		foreach (string kind in new[] { "Cube", "Map" })
		{
			List<GameObject> tiles = GameObject.scene.Where(tile => tile.name.StartsWith(kind) && tile.name.EndsWith("(Clone)")).ToList();
			Assert.Equal(49, tiles.Count);
			Assert.Equal(Window(0, 0, 7, 7), tiles.Select(Cell).ToHashSet());
		}
		Assert.Equal((0, 0), Cell(GameObject.Find("First Person")));
		Assert.Equal((6, 6), Cell(GameObject.Find("Exit")));
		Assert.Equal(maze, EasySave.loadIntArray2("Params2"));
	}

	[Fact]
	public void WalkingShowsTheCellsSeenFromThePlayersCell()
	{
		Engine.Load("Scene2");
		// All cells are closed (15) except a corridor along row 0: 13 is open east, 5 is open east
		// and west, and 7 is open west.
		int[,] corridor = new int[7, 7];
		foreach ((int row, int col) in Window(0, 0, 7, 7))
			corridor[row, col] = 15;
		corridor[0, 0] = 13;
		corridor[0, 1] = corridor[0, 2] = 5;
		corridor[0, 3] = 7;
		GlobalVars.Maze = corridor;
		// One frame lets Update redraw against the replaced maze.
		Engine.Handle("frame 0.1");
		Assert.Equal(Window(0, 0, 1, 4), Shown());

		Engine.Handle("walk 5 5");
		Assert.Equal(Window(5, 5, 1, 1), Shown());
		Assert.Equal((5, 5), Cell(GameObject.Find("MapMe")));

		Maze().IsOpenView = true;
		Engine.Handle("walk 3 3");
		// With IsOpenView set, the shown cells are a 4 by 4 window at rows 2 to 5 and columns 1 to
		// 4, regardless of walls.
		Assert.Equal(Window(2, 1, 4, 4), Shown());
	}

	[Fact]
	public void MapButtonsSwapTheViewsOnlyWhilePlaying()
	{
		Engine.Load("Scene2");
		AssertView(false);
		Engine.Handle("tap BtnMap");
		AssertView(true);
		Assert.Null(GameObject.Find("BtnSol"));
		Engine.Handle("tap BtnMapBack");
		AssertView(false);

		// The status is changed directly, without loading the menu, so only that flag differs.
		GlobalVars.CurrentStatus = GameStatus.MainMenu;
		Engine.Handle("tap BtnMap");
		AssertView(false);
	}

	[Fact]
	public void HintMarksAPathToTheGoalForItsDurationThenComesBack()
	{
		Engine.Load("Scene2");
		// Moving to (2, 3) first keeps the hint from starting in the player's own cell, and
		// waiting TimeBetweenSolutions lets the hint button appear.
		Engine.Handle("walk 2 3");
		Engine.Handle("frame " + GlobalVars.TimeBetweenSolutions);
		Assert.NotNull(GameObject.Find("BtnSol"));
		Engine.Handle("tap Maze Solve");
		Assert.Null(GameObject.Find("BtnSol"));
		Assert.False(GlobalVars.CanUseSol);
		HashSet<(int, int)> path = GameObject.scene.Where(marker => marker.name == "CubeSol(Clone)").Select(Cell).ToHashSet();
		Assert.Equal(path, GameObject.scene.Where(marker => marker.name == "MapSol(Clone)").Select(Cell).ToHashSet());
		// The marked path excludes the player's and the exit's cells, but with those two added it
		// must connect them.
		Assert.False(path.Contains((2, 3)) || path.Contains((6, 6)));
		path.UnionWith(new[] { (2, 3), (6, 6) });
		Assert.Contains((6, 6), Reached((2, 3), path));

		Engine.Handle("frame " + GlobalVars.SolutionDuration);
		Assert.DoesNotContain(GameObject.scene, marker => marker.name.EndsWith("Sol(Clone)"));
		// After the markers go, the button stays hidden for a whole TimeBetweenSolutions: one
		// second short it is still missing, and one second later it is back.
		Engine.Handle("frame " + (GlobalVars.TimeBetweenSolutions - 1));
		Assert.Null(GameObject.Find("BtnSol"));
		Engine.Handle("frame 1");
		Assert.NotNull(GameObject.Find("BtnSol"));
		Assert.True(GlobalVars.CanUseSol);
	}

	[Fact]
	public void ReachingTheExitKeepsTheBestTimeAndAddsTheReward()
	{
		Engine.Load("Scene2");
		Engine.Handle("frame 3725.5");
		string log = Log(() => Engine.Handle("walk 6 6"));
		Assert.Contains("Exit plays its sound", log);
		// 3725.5 s = 3600 + 120 + 5.5, shown as 01:02:05.50.
		Assert.Equal("01:02:05.50", ((UILabel)GameObject.Find("FinalScore").GetComponent("UILabel")).text);
		Assert.Equal(3725.5f, EasySave.loadFloatArray("MazeTime")[0]);

		// Stepping off the exit lets the next walk trigger it again; the slower second run, at
		// 3825.5 s, must not replace the best time.
		Engine.Handle("walk 0 0");
		Engine.Handle("frame 100");
		Engine.Handle("walk 6 6");
		Assert.Equal(3725.5f, EasySave.loadFloatArray("MazeTime")[0]);
		GlobalVars.instance.LoadParams3();
		Assert.Equal("1000", GlobalVars.Params3[4]);
	}

	[Fact]
	public void FinalScoreShowsTheInterstitialAndLoadsTheMenu()
	{
		Engine.Load("Scene2");
		Engine.Handle("walk 6 6");
		int interstitials = GlobalVars.NbrOfIntertital;
		// The tap's LoadLevel takes effect once the tap is handled, so the menu is already loaded
		// when Handle returns.
		string log = Log(() => Engine.Handle("tap FinalScore"));
		Assert.Equal(interstitials + 1, GlobalVars.NbrOfIntertital);
		Assert.Contains("RevMob.ShowFullscreen", log);
		Assert.Equal("SceneMenu", Application.loadedLevelName);

		// Ads off in the saved settings: the next launch starts no ad client, and the button still loads the menu.
		GlobalVars.Params3[1] = "0";
		GlobalVars.instance.SaveParams3();
		GlobalVars.JustLaunched = true;
		// Clearing the ad client and setting JustLaunched plays a new launch with the saved
		// settings.
		GlobalVars.revmob = null;
		Engine.Load("Scene2");
		Engine.Handle("walk 6 6");
		log = Log(() => Engine.Handle("tap FinalScore"));
		Assert.DoesNotContain("RevMob.ShowFullscreen", log);
		Assert.Equal("SceneMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeLeavesTheMazeThenQuitsFromTheMenu()
	{
		Engine.Load("Scene2");
		// Held for three frames, the key leaves once: the menu does not quit on it.
		Engine.Handle("press Escape 0.3");
		Assert.Equal(GameStatus.MainMenu, GlobalVars.CurrentStatus);
		Assert.Equal("SceneMenu", Application.loadedLevelName);
		Assert.False(Application.quitting);

		// A second Escape, now in the menu, quits and stops the billing service.
		string log = Log(() => Engine.Handle("press Escape"));
		Assert.Contains("IABAndroid.stopBillingService", log);
		Assert.True(Application.quitting);

		// The quit flag is reset, and BtnBack is pointed at the maze so its tap loads Scene2.
		Application.quitting = false;
		((BtnBack)GameObject.Find("BtnBack").GetComponent("BtnBack")).LevelName = "Scene2";
		Engine.Handle("tap BtnBack");
		Assert.Equal("Scene2", Application.loadedLevelName);

		// The key still held as the maze starts does not send the player back to the menu.
		Engine.Handle("load SceneMenu");
		((BtnBack)GameObject.Find("BtnBack").GetComponent("BtnBack")).LevelName = "Scene2";
		Engine.Handle("press Escape 0.3");
		Assert.Equal("Scene2", Application.loadedLevelName);
	}

	[Fact]
	public void TopPanelOpensAndCloses()
	{
		Engine.Load("SceneMenu");
		// The hide button starts hidden; tapping BtnTop swaps it in, and tapping the hide button
		// removes the panel and brings BtnTop back.
		Assert.Null(GameObject.Find("BtnTopHide"));
		Engine.Handle("tap BtnTop");
		Assert.NotNull(GameObject.Find("BtnTopHide"));
		Assert.Null(GameObject.Find("BtnTop"));
		Engine.Handle("tap BtnTopHide");
		Assert.Null(GameObject.Find("TopPanel"));
		Assert.NotNull(GameObject.Find("BtnTop"));
	}
}
