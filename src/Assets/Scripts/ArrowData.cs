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

	public virtual void SetInitialValues(int end)
	{
		int num = end - 8;
		for (int i = 0; i < 7; i++)
		{
			rowIDs[i] = num;
			num++;
		}
	}

	public virtual void ShiftLeft()
	{
		int num = rowIDs[0];
		for (int i = 0; i < 6; i++)
		{
			rowIDs[i] = rowIDs[i + 1];
		}
		rowIDs[rowIDs.Length - 1] = num;
		UpdateBlocks();
	}

	public virtual void ShiftRight()
	{
		int num = rowIDs[rowIDs.Length - 1];
		for (int i = 5; i >= 0; i--)
		{
			rowIDs[i + 1] = rowIDs[i];
		}
		rowIDs[0] = num;
		UpdateBlocks();
	}

	public virtual void UpdateBlocks()
	{
		float x = GameObject.Find("LevelBase").transform.position.x;
		int num = default(int);
		for (int i = 0; i < rowIDs.Length; i++)
		{
			num = rowIDs[i] + 1;
			float num2 = x;
			Vector3 position = GameObject.Find("tile" + num).transform.position;
			position.x = num2;
			GameObject.Find("tile" + num).transform.position = position;
			x += gridSizeX;
		}
	}

	public virtual void Main()
	{
	}
}
