/*
 * Clicking this button rotates its parent arrow control's tile row one step left.
 */
using System;
using UnityEngine;

[Serializable]
public class arr_left : MonoBehaviour
{
	public virtual void OnMouseUpAsButton()
	{
		transform.parent.GetComponent("ArrowData").SendMessage("ShiftLeft");
	}

	public virtual void Main()
	{
	}
}
