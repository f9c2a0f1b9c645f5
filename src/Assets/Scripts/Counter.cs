/*
 * Holds a Robot reference set from the inspector; every handler here has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class Counter : MonoBehaviour
{
	public GameObject Robot;

	public virtual void Start()
	{
	}

	public virtual void OnMouseUpAsButton()
	{
	}

	public virtual void StartWalking()
	{
	}

	public virtual void Main()
	{
	}
}
