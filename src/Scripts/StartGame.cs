/*
 * Clicking this object loads the scene named level.
 */
using System;
using UnityEngine;

[Serializable]
public class StartGame : MonoBehaviour
{
	public virtual void OnMouseUpAsButton()
	{
		Application.LoadLevel("level");
	}

	public virtual void Main()
	{
	}
}
