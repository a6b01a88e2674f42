// The example plays the engine's part: it builds the two scenes as their scene files would hold them
// (blank placeholders, no art), sends the scripts Awake, Main, Start and Update, taps and keys, one event
// a line of standard input, and prints what the scene shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Engine
{
	/// <summary>
	/// The objects whose presence Print reports; GameObject.Find returns only active objects, so a
	/// name is listed only while its object is active.
	/// </summary>
	private static readonly string[] ShownNames = { "BtnExit", "BtnMap", "BtnSol", "TimeCounter", "PanelMap", "FinalScore", "BtnBack", "BtnTop", "TopPanel", "BtnTopHide" };

	/// <summary>
	/// dotnet run --project example [-- SIZE]: SIZE sets GlobalVars.MaxSize, as the menu's setting would.
	/// </summary>
	public static void Main(string[] args)
	{
		// The optional size is parsed with the invariant culture, so "0.5" reads the same under
		// any locale; text that is not a number throws before any scene loads.
		if (args.Length > 0)
			GlobalVars.MaxSize = float.Parse(args[0], CultureInfo.InvariantCulture);
		Load(GlobalVars.CurrentLevelName);
		Print();
		string line;
		// The loop stops at the end of input or once Application.Quit has set quitting; the flag
		// is checked before reading, so a quit during one event ends the run without waiting for
		// another line.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			Handle(line);
			Print();
		}
	}

	public static void Handle(string line)
	{
		// Empty entries are dropped, so repeated spaces add no words and a blank line does
		// nothing; each command reads its arguments by position, so a command like "frame" without
		// its seconds throws.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "frame")
			Frame(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "walk")
			Walk(int.Parse(words[1]), int.Parse(words[2]));
		else if (words[0] == "press")
		{
			KeyCode key = Enum.Parse<KeyCode>(words[1]);
			// The hold time becomes 0.1-second frames, rounded: "press Escape 0.3" gives 0.3 / 0.1
			// = 3 frames; with no time given, one frame.
			int frames = words.Length > 2 ? (int)Math.Round(float.Parse(words[2], CultureInfo.InvariantCulture) / 0.1f) : 1;
			// The key is in Input.down only for the first frame and is cleared after it, so
			// GetKeyDown reports a held key once.
			Input.down.Add(key);
			for (int frame = 0; frame < frames && !Application.quitting; frame++)
			{
				Frame(0.1f);
				Input.down.Clear();
				// A level asked for in one frame starts before the next, so the remaining frames
				// of a hold run in the new scene, with no key down.
				LoadPending();
			}
		}
		else if (words[0] == "tap")
		{
			GameObject target = GameObject.Find(words[1]);
			if (target == null)
				Console.WriteLine("nothing named " + words[1] + " is shown");
			else
				target.SendMessage(words.Length > 2 ? words[2] : "OnClick");
		}
		else if (words[0] == "load")
			Application.LoadLevel(words[1]);
		else
			Console.WriteLine("unknown event: " + line);
		// Every event, including "load", ends by starting the level asked for during it, so
		// LoadLevel takes effect only after the handler that called it has returned.
		LoadPending();
	}

	/// <summary>
	/// A level that a script asked for starts once the frame or event is over.
	/// </summary>
	private static void LoadPending()
	{
		// The request is cleared before loading, so a LoadLevel called from the new scene's Awake,
		// Main or Start stays set for the next LoadPending.
		string level = Application.levelToLoad;
		Application.levelToLoad = null;
		if (level != null)
			Load(level);
	}

	/// <summary>
	/// Ends the scene before, but for what DontDestroyOnLoad kept, then starts the new one.
	/// </summary>
	public static void Load(string level)
	{
		// Any other name is reported, and the current scene is left as it is.
		if (level != "Scene2" && level != "SceneMenu")
		{
			Console.WriteLine("LoadLevel " + level + ": not a scene of this example");
			return;
		}
		// The scene is copied because Destroy removes objects from it while the loop runs; Remove
		// also takes each child with its parent.
		foreach (GameObject gameObject in GameObject.scene.ToArray())
		{
			if (!gameObject.kept)
				UnityEngine.Object.Destroy(gameObject);
		}
		Time.timeSinceLevelLoad = 0;
		Application.loadedLevelName = level;
		// The objects that outlived the old scene are listed before building, so Send leaves them
		// out: they received Awake, Main and Start when they were first loaded.
		List<GameObject> kept = GameObject.scene.ToList();
		if (level == "Scene2")
			BuildMaze();
		else
			BuildMenu();
		// Each message goes to every new object before the next message starts, so any Start runs
		// after all Awake and Main calls.
		Send("Awake", kept);
		Send("Main", kept);
		Send("Start", kept);
	}

	public static void Frame(float seconds)
	{
		Time.deltaTime = seconds;
		Time.timeSinceLevelLoad += seconds;
		// Update goes to every active object, kept ones included, after deltaTime and the level
		// timer have advanced by the same amount.
		Send("Update", new List<GameObject>());
	}

	/// <summary>
	/// Carries the player to the cell's centre as TapToMove would; entering the exit's cell fires its trigger.
	/// </summary>
	public static void Walk(int row, int col)
	{
		// FindObjectOfType searches only active objects, so in the menu scene this is null.
		InGameGenLab maze = (InGameGenLab)UnityEngine.Object.FindObjectOfType(typeof(InGameGenLab));
		GameObject player = GameObject.Find("First Person");
		GameObject exit = GameObject.Find("Exit");
		if (maze == null)
		{
			Console.WriteLine("no maze to walk in");
			return;
		}
		// The cells are compared before the move, so the trigger fires only on entering the exit's
		// cell; a second "walk 6 6" while already there fires nothing.
		bool wasOnExit = SameCell(maze, player, exit);
		// The column sets world x and the row sets world z; the player's height is kept.
		player.transform.position = new Vector3(maze.GetWorldCoord(col, "x"), player.transform.position.y, maze.GetWorldCoord(row, "y"));
		if (!wasOnExit && SameCell(maze, player, exit))
			exit.SendMessage("OnTriggerEnter", player.GetComponent("Collider"));
		// One 0.1-second frame follows, so the Update scripts react to the new position.
		Frame(0.1f);
	}

	/// <summary>
	/// One character a cell: * a shown hint marker, o a shown cell, '\0' a hidden one.
	/// </summary>
	public static char[,] Cells(InGameGenLab maze)
	{
		// The grid is taken as square: the maze's row count is used for both dimensions.
		int size = GlobalVars.Maze.GetLength(0);
		char[,] cells = new char[size, size];
		foreach (GameObject gameObject in GameObject.scene)
		{
			int row = Row(maze, gameObject);
			int col = Col(maze, gameObject);
			// Only active clones whose names begin with "Cube" and that lie inside the grid count,
			// so the templates, whose names lack "(Clone)", are never drawn.
			if (gameObject.active && gameObject.name.StartsWith("Cube") && gameObject.name.EndsWith("(Clone)") && row >= 0 && row < size && col >= 0 && col < size)
				cells[row, col] = gameObject.name == "CubeSol(Clone)" || cells[row, col] == '*' ? '*' : 'o';
		}
		return cells;
	}

	public static void Print()
	{
		InGameGenLab maze = (InGameGenLab)UnityEngine.Object.FindObjectOfType(typeof(InGameGenLab));
		if (maze != null && GlobalVars.Maze != null)
		{
			char[,] cells = Cells(maze);
			GameObject exit = GameObject.Find("Exit");
			// The exit and then the player overwrite their cells, so a player standing on the exit
			// shows as P.
			cells[Row(maze, exit), Col(maze, exit)] = 'X';
			GameObject player = GameObject.Find("First Person");
			cells[Row(maze, player), Col(maze, player)] = 'P';
			int size = cells.GetLength(0);
			// Each maze row prints two lines: the top line shows the north walls (bit 1), and the
			// middle line shows the first cell's west wall (bit 8), then each cell's mark and its
			// east wall (bit 2); for example, a cell holding 9 = 1 + 8 is drawn closed to the
			// north and west.
			for (int row = 0; row < size; row++)
			{
				string top = "+";
				string middle = Wall(row, 0, 8, "|");
				for (int col = 0; col < size; col++)
				{
					top += Wall(row, col, 1, "-") + "+";
					middle += (cells[row, col] == '\0' ? ' ' : cells[row, col]) + Wall(row, col, 2, "|");
				}
				Console.WriteLine(top);
				Console.WriteLine(middle);
			}
			// The row lines draw only north walls, so the south walls of the last row (bit 4)
			// close the grid from below.
			string bottom = "+";
			for (int col = 0; col < size; col++)
				bottom += Wall(size - 1, col, 4, "-") + "+";
			Console.WriteLine(bottom);
		}
		// The status line prints in either scene; the score is the first UILabel in scene order,
		// and it is empty when there is none.
		List<Component> components = GameObject.scene.SelectMany(gameObject => gameObject.components).ToList();
		UILabel label = components.OfType<UILabel>().FirstOrDefault();
		Console.WriteLine("level " + Application.loadedLevelName
			+ " | shown: " + string.Join(" ", ShownNames.Where(name => GameObject.Find(name) != null))
			+ " | cameras: " + string.Join(" ", components.OfType<Camera>().Where(camera => camera.enabled && camera.gameObject.active).Select(camera => camera.name))
			+ " | fog " + (RenderSettings.fog ? "on" : "off")
			+ " | score: " + (label == null ? string.Empty : label.text));
	}

	private static string Wall(int row, int col, int wall, string mark)
	{
		return (GlobalVars.Maze[row, col] & wall) != 0 ? mark : " ";
	}

	private static int Row(InGameGenLab maze, GameObject gameObject)
	{
		// The world x and z position maps to a maze index; the "y" axis gives the row and "x"
		// gives the column.
		return maze.GetMazeCoord(gameObject.transform.position.x, gameObject.transform.position.z, "y");
	}

	private static int Col(InGameGenLab maze, GameObject gameObject)
	{
		return maze.GetMazeCoord(gameObject.transform.position.x, gameObject.transform.position.z, "x");
	}

	private static bool SameCell(InGameGenLab maze, GameObject first, GameObject second)
	{
		return Row(maze, first) == Row(maze, second) && Col(maze, first) == Col(maze, second);
	}

	/// <summary>
	/// Sends the message to every component of the objects that are active when their turn comes, but those left out.
	/// </summary>
	private static void Send(string message, List<GameObject> leftOut)
	{
		// The scene is copied, so objects that handlers create during a pass do not get this
		// message in it; each object is checked at its own turn, so one destroyed or deactivated
		// earlier in the pass is skipped.
		foreach (GameObject gameObject in GameObject.scene.Except(leftOut).ToArray())
		{
			if (gameObject.active && GameObject.scene.Contains(gameObject))
				gameObject.SendMessage(message);
		}
	}

	private static GameObject New(string name, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
			gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	private static void BuildMaze()
	{
		New("GlobalVars").AddComponent<GlobalVars>();
		GameObject player = New("First Person");
		player.AddComponent<TapToMove>();
		player.AddComponent<InGameFirstPerson>();
		player.AddComponent<Collider>();
		Camera firstCam = player.AddComponent<Camera>();
		// These templates are plain objects; Instantiate names its copies with "(Clone)", which
		// Cells and Print rely on to tell tiles from templates.
		foreach (string template in new string[] { "CubeNS", "CubeNW", "CubeN", "CubeNone", "CubeSNE", "MapNS", "MapNW", "MapN", "MapNone", "MapSNE", "Plane", "MapBackground" })
			New(template);
		foreach (string group in new string[] { "ZZMap1", "ZZMap2", "ZZMap3" })
			New(group).AddComponent<CombineChildren>();
		Camera flyCam = New("FlyCam").AddComponent<Camera>();
		Camera topCam = New("TopCam").AddComponent<Camera>();
		topCam.transform.position = new Vector3(0, 100, 0);

		GameObject exit = New("Exit");
		exit.AddComponent<AudioSource>();
		InGameExit exitScript = exit.AddComponent<InGameExit>();
		exitScript.vFinalScore = New("FinalScore");
		exitScript.vFinalScore.AddComponent<FinalScoreClick>();
		exitScript.vFinalScoreLabel = exitScript.vFinalScore.AddComponent<UILabel>();
		// FinalScore starts inactive, so Find, taps and the status line miss it until something
		// activates it.
		exitScript.vFinalScore.active = false;

		GameObject hud = New("HUD");
		New("BtnExit", hud).AddComponent<InGameBtnPause>();
		GameObject btnMap = New("BtnMap", hud);
		GameObject btnSol = New("BtnSol", hud);
		New("TimeCounter", hud);
		GameObject panelMap = New("PanelMap", hud);
		// Both the HUD's map button and the panel's back button get the same references, and these
		// Find calls succeed because the objects were just created active.
		foreach (GameObject button in new GameObject[] { btnMap, New("BtnMapBack", panelMap) })
		{
			InGameBtnMap mapButton = button.AddComponent<InGameBtnMap>();
			mapButton.firstCam = firstCam;
			mapButton.flyCam = flyCam;
			mapButton.topCam = topCam;
			mapButton.vBtnExit = GameObject.Find("BtnExit");
			mapButton.vBtnMap = btnMap;
			mapButton.vBtnSol = btnSol;
			mapButton.vTimeCounter = GameObject.Find("TimeCounter");
			mapButton.vPanelMap = panelMap;
		}

		InGameGenLab maze = New("Maze").AddComponent<InGameGenLab>();
		maze.firstCamera = firstCam;
		maze.topCamera = topCam;
		maze.MapFlag = New("MapFlag");
		maze.MapMe = New("MapMe");
		maze.MapSol = New("MapSol");
		maze.CubeSol = New("CubeSol");
		maze.BtnSol = btnSol;
		maze.oExit = exit;
		maze.StatObj = new GameObject[] { New("Tree"), New("Rock") };
		// Fog is on in the maze and off in the menu; Print reports it.
		RenderSettings.fog = true;
	}

	private static void BuildMenu()
	{
		New("GlobalVars").AddComponent<GlobalVars>();
		New("BtnBack").AddComponent<BtnBack>().LevelName = string.Empty;
		GameObject top = New("BtnTop");
		GameObject panel = New("TopPanel");
		top.AddComponent<BtnTopShow>().vTopPanel = panel;
		// BtnTopHide is a child of TopPanel, so SetActiveRecursively on the panel also shows or
		// hides it.
		BtnTopHide hide = New("BtnTopHide", panel).AddComponent<BtnTopHide>();
		hide.vTOPButton = top;
		hide.vTopPanel = panel;
		RenderSettings.fog = false;
	}
}
