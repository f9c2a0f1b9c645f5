/*
 * Builds a level from a text asset in Resources: each character becomes a tile prefab placed on a
 * grid starting at this object's position, with textures, colours and ActionTrigger actions set by
 * tile type. Start loads the level chosen by thisLevel, and NextLevel advances and rebuilds until
 * the last entry of levels. Each build also updates the LEVEL label and plays one of three tunes
 * in turn. Tiles are named tile plus their character index, which ArrowData uses to find and move
 * them.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelGen : MonoBehaviour
{
	public TextAsset levelTiles;

	public string levelTileStr;

	public float gridStartX;

	public float gridStartZ;

	public float gridSizeX;

	public float gridSizeZ;

	/// <summary>
	/// Indexed by character position in the stripped level string, so it must be at least that
	/// long.
	/// </summary>
	public GameObject[] instances;

	public string[] levels;

	public int thisLevel;

	public int tune;

	public LevelGen()
	{
		gridSizeX = 1f;
		gridSizeZ = 1f;
		tune = 1;
	}

	public virtual void Start()
	{
		LoadNewLevel(levels[thisLevel]);
		GenLevel();
	}

	public virtual void ResetLevel()
	{
		thisLevel = 0;
	}

	public virtual void NextLevel()
	{
		// On the last level nothing is loaded and only a log line is written.
		if (thisLevel < levels.Length - 1)
		{
			thisLevel++;
			LoadNewLevel(levels[thisLevel]);
			GenLevel();
		}
		else
			Debug.Log("the end");
	}

	public virtual void LoadNewLevel(string levelName)
	{
		levelTiles = Resources.Load(levelName) as TextAsset;
	}

	public virtual void GenLevel()
	{
		TextMesh textMesh = (TextMesh)GameObject.Find("level").GetComponent(typeof(TextMesh));
		textMesh.text = "LEVEL " + (thisLevel + 1).ToString();
		audio.clip = (AudioClip)Resources.Load("tune" + tune.ToString());
		audio.PlayDelayed(2f);
		// Cycles tune through 1, 2 and 3: after 3 it wraps back to 1.
		tune++;
		if (tune == 4)
		{
			tune = 1;
		}
		levelTileStr = levelTiles.text;
		// Line breaks are removed, so rows are marked in the text by ^ or - characters instead.
		levelTileStr = levelTileStr.Replace("\r", string.Empty);
		levelTileStr = levelTileStr.Replace("\n", string.Empty);
		GameObject prefab;
		gridStartX = transform.position.x;
		gridStartZ = transform.position.z;
		float x = transform.position.x;
		float z = transform.position.z;
		for (int i = 0; i < levelTileStr.Length; i++)
		{
			if (levelTileStr.Substring(i, 1) == "^" || levelTileStr.Substring(i, 1) == "-")
			{
				// A ^ strictly between index 12 and 110 also spawns an arrow control, which takes
				// its row of tiles from this index, e.g. 20 gives tiles tile13 to tile19.
				if (i > 12 && i < 110 && levelTileStr.Substring(i, 1) == "^")
				{
					prefab = (GameObject)Resources.Load("Arrows");
					instances[i] = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, transform.position.y, z), Quaternion.Euler(-90, 0, 0));
					instances[i].GetComponent("ArrowData").SendMessage("SetInitialValues", i);
				}
				// Either row marker moves the next tile one row down in z and back to the left
				// edge; the marker itself then matches no tile type and is skipped.
				z -= gridSizeZ;
				x = gridStartX;
			}
			string text = "tile";
			if (levelTileStr.Substring(i, 1) == "#")
			{
				prefab = (GameObject)Resources.Load("tile2");
				text = "tile";
			}
			else if (levelTileStr.Substring(i, 1) == ".")
			{
				prefab = (GameObject)Resources.Load("tilebase");
				text = "tile";
			}
			else if (levelTileStr.Substring(i, 1) == "s")
			{
				prefab = (GameObject)Resources.Load("tilebase");
				text = "start";
			}
			else if (levelTileStr.Substring(i, 1) == "e")
			{
				prefab = (GameObject)Resources.Load("tilebase");
				text = "end";
			}
			else if (levelTileStr.Substring(i, 1) == "w")
			{
				prefab = (GameObject)Resources.Load("tilebase");
				text = "woosh";
			}
			else if (levelTileStr.Substring(i, 1) == " ")
			{
				prefab = (GameObject)Resources.Load("tilehole");
				text = "tile";
			}
			else if (levelTileStr.Substring(i, 1) == "<")
			{
				prefab = (GameObject)Resources.Load("tilebase");
				text = "left";
			}
			else if (levelTileStr.Substring(i, 1) == ">")
			{
				prefab = (GameObject)Resources.Load("tilebase");
				text = "right";
			}
			else
			{
				// Unknown characters place nothing and leave x unchanged.
				continue;
			}
			instances[i] = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, transform.position.y, z), Quaternion.Euler(-90, 0, 0));
			instances[i].name = "tile" + i;
			// Any special tile gets a texture named by its type; start and end then swap back to
			// the plain tile texture.
			if (text != "tile")
			{
				instances[i].renderer.materials[0].SetTexture("_MainTex", (Texture)Resources.Load(text));
			}
			if (text == "left" || text == "right")
			{
				instances[i].renderer.material.SetColor("_Color", Color.green);
			}
			if (text == "start")
			{
				instances[i].renderer.materials[0].SetTexture("_MainTex", (Texture)Resources.Load("tile"));
				instances[i].renderer.material.SetColor("_Color", Color.cyan);
			}
			if (text == "woosh")
			{
				instances[i].renderer.materials[0].SetTexture("_MainTex", (Texture)Resources.Load("woosh"));
				instances[i].renderer.material.SetColor("_Color", Color.yellow);
				((ActionTrigger)instances[i].GetComponentInChildren(typeof(ActionTrigger))).SetAction("LeapForward");
			}
			if (text == "end")
			{
				instances[i].renderer.materials[0].SetTexture("_MainTex", (Texture)Resources.Load("tile"));
				instances[i].renderer.material.SetColor("_Color", Color.cyan);
				((ActionTrigger)instances[i].GetComponentInChildren(typeof(ActionTrigger))).SetAction("EndReached");
			}
			if (text == "tilebase")
			{
				instances[i].GetComponent(typeof(ActionTrigger)).SendMessage("SetAction", "WalkForward");
			}
			if (text == "left")
			{
				((ActionTrigger)instances[i].GetComponentInChildren(typeof(ActionTrigger))).SetAction("HopLeft");
			}
			if (text == "right")
			{
				((ActionTrigger)instances[i].GetComponentInChildren(typeof(ActionTrigger))).SetAction("HopRight");
			}
			// x only advances for placed tiles, so each character that becomes a tile is one
			// column.
			x += gridSizeX;
		}
	}

	public virtual void UpdateBlocks(GameObject arrowObj)
	{
	}

	public virtual void Main()
	{
	}
}
