// The example host: builds in code the prefabs and scenes that the scripts look up, then runs typed commands.
using System;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Runs the title scene, then feeds each line of standard input to Run until input ends.
	/// </summary>
	public static void Main()
	{
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// Engine.build stays set across calls, so a later Begin, as each test makes, skips registering
	/// the builder and the prefabs again and only reloads the title scene; the Frame below applies
	/// that queued load by clearing the scene roots and calling Build.
	/// </summary>
	public static void Begin()
	{
		if (Engine.build == null)
		{
			Engine.build = Build;
			Prefabs();
		}
		Application.LoadLevel("title");
		Engine.Frame();
	}

	public static void Run(string command)
	{
		string[] words = command.Split(' ');
		if (words[0] == "start")
		{
			GameObject.Find("start").SendMessage("OnMouseUpAsButton");
		}
		else if (words[0] == "wait")
		{
			// Each pass runs one frame and takes off Time.deltaTime; the 0.01 margin absorbs float
			// rounding, so wait 0.1 runs five frames before the closing frame below.
			for (float left = float.Parse(words[1]); left > 0.01f; left -= Time.deltaTime)
			{
				Engine.Frame();
			}
		}
		else
		{
			// Any other command is an arrow name and a row: slot row*8+7 of instances is read as
			// that row's arrows object, so left 9 uses slot 79.
			Transform arrows = Board().instances[int.Parse(words[1]) * 8 + 7].transform;
			arrows.children.Find(child => child.name == words[0]).SendMessage("OnMouseUpAsButton");
		}
		// One more frame lets sent messages and queued scene loads take effect before the board is
		// printed.
		Engine.Frame();
		Draw();
	}

	static LevelGen Board()
	{
		return GameObject.Find("LevelBase").GetComponent<LevelGen>();
	}

	/// <summary>
	/// Called by Engine.Frame after the old scene is cleared; any name other than title or fail
	/// builds the level scene.
	/// </summary>
	static void Build(string scene)
	{
		Console.WriteLine("scene: " + scene);
		if (scene == "title")
		{
			new GameObject("start").AddComponent<StartGame>();
		}
		else if (scene == "fail")
		{
			new GameObject("fail").AddComponent<waitreload>();
		}
		else
		{
			new GameObject("level").AddComponent<TextMesh>();
			new GameObject("counter").AddComponent<TextMesh>();
			GameObject levelBase = new GameObject("LevelBase");
			levelBase.AddComponent<AudioSource>();
			LevelGen levelGen = levelBase.AddComponent<LevelGen>();
			levelGen.levels = new[] { "level1", "level2" };
			// 112 slots are 14 rows of 8, matching the fourteen rows Draw prints and the row*8+7
			// lookup in Run.
			levelGen.instances = new GameObject[112];
			levelGen.gridSizeX = 2;
			levelGen.gridSizeZ = 2;
			// The Rigidbody makes Engine.Frame apply gravity and box collisions to the bot each
			// frame.
			GameObject bot = Box(new GameObject("bot"), 1, 1, 1, false);
			bot.transform.position = new Vector3(6, 0.6f, -26);
			bot.transform.rotation = Quaternion.Euler(-90, 0, 0);
			bot.AddComponent<Rigidbody>();
			bot.AddComponent<Walk>();
			GameObject endgame = Box(new GameObject("Endgame"), 100, 1, 100, false);
			endgame.tag = "Endgame";
			endgame.transform.position = new Vector3(0, -5, 0);
		}
	}

	/// <summary>
	/// Resources.Add takes each prefab out of the scene roots, so scene loads do not clear them and
	/// Find and Frame do not see them; they are reached only through Resources.Load.
	/// </summary>
	static void Prefabs()
	{
		GameObject trigger = Box(Child(Tile("tilebase"), "trigger"), 1, 1, 1, true);
		trigger.transform.localPosition = new Vector3(0, 0.5f, 0);
		trigger.AddComponent<ActionTrigger>();
		Tile("tile2");
		Resources.Add(new GameObject("tilehole") { tag = "Tile" });
		GameObject arrows = new GameObject("Arrows") { tag = "arrows" };
		arrows.AddComponent<ArrowData>().rowIDs = new int[7];
		Child(arrows, "left").AddComponent<arr_left>();
		Child(arrows, "right").AddComponent<arr_right>();
		Resources.Add(arrows);
	}

	static GameObject Tile(string name)
	{
		GameObject tile = Box(new GameObject(name) { tag = "Tile" }, 2, 0.2f, 2, false);
		tile.AddComponent<Renderer>();
		Resources.Add(tile);
		return tile;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Box(GameObject target, float x, float y, float z, bool trigger)
	{
		Collider box = target.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return target;
	}

	// Each tile's level character where the tile now stands, B for the bot.
	static void Draw()
	{
		GameObject bot = GameObject.Find("bot");
		if (bot == null)
		{
			return;
		}
		Vector3 at = bot.transform.position;
		Console.WriteLine(Text("level") + " " + Text("counter") + $" bot ({at.x:0.00}, {at.y:0.00}, {at.z:0.00})");
		// 98 cells are 14 rows of 7 columns, blank until a tile or the bot lands in one.
		char[] board = new string(' ', 98).ToCharArray();
		string tiles = Board().levelTileStr;
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Tile"))
		{
			// The part of the name after its first four characters must parse as an integer, which
			// indexes levelTileStr; a name whose tail is not a number throws.
			Put(board, tile.transform.position, tiles[int.Parse(tile.name.Substring(4))]);
		}
		// Drawn last, so B covers any tile in the bot's cell.
		Put(board, at, 'B');
		for (int row = 0; row < 14; row++)
		{
			Console.WriteLine(row.ToString("00") + " |" + new string(board, row * 7, 7) + "|");
		}
	}

	static void Put(char[] board, Vector3 position, char tile)
	{
		// Cells are 2 units wide and rows run toward negative z: the bot's start (6, -26) gives
		// column 3, row 13.
		int column = (int)Math.Round(position.x / 2);
		int row = (int)Math.Round(-position.z / 2);
		// Casting to uint turns negative values huge, so one comparison drops positions off either
		// edge.
		if ((uint)row < 14 && (uint)column < 7)
		{
			board[row * 7 + column] = tile;
		}
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}
}
