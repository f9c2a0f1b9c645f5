/*
 * Keeps a list of tile row indices under an arrow control and rotates it left or right, then lines
 * the matching tiles up along x from LevelBase at gridSizeX spacing.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowData : MonoBehaviour
{
	public int[] rowIDs;

	public float gridSizeX;

	public ArrowData()
	{
		gridSizeX = 2f;
	}

	/// <summary>
	/// Fills slots 0 to 6 with end-8 onward; for end 20 they become 12 to 18.
	/// </summary>
	public virtual void SetInitialValues(int end)
	{
		int rowID = end - 8;
		for (int i = 0; i < 7; i++)
		{
			rowIDs[i] = rowID;
			rowID++;
		}
	}

	public virtual void ShiftLeft()
	{
		int first = rowIDs[0];
		for (int i = 0; i < 6; i++)
		{
			rowIDs[i] = rowIDs[i + 1];
		}
		rowIDs[rowIDs.Length - 1] = first;
		UpdateBlocks();
	}

	public virtual void ShiftRight()
	{
		int last = rowIDs[rowIDs.Length - 1];
		for (int i = 5; i >= 0; i--)
		{
			rowIDs[i + 1] = rowIDs[i];
		}
		rowIDs[0] = last;
		UpdateBlocks();
	}

	public virtual void UpdateBlocks()
	{
		float x = GameObject.Find("LevelBase").transform.position.x;
		for (int i = 0; i < rowIDs.Length; i++)
		{
			// Tiles are named by position plus one, so ID 12 moves tile13.
			int tileIndex = rowIDs[i] + 1;
			Vector3 position = GameObject.Find("tile" + tileIndex).transform.position;
			position.x = x;
			GameObject.Find("tile" + tileIndex).transform.position = position;
			x += gridSizeX;
		}
	}

	public virtual void Main()
	{
	}
}
