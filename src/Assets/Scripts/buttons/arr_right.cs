/*
 * Clicking this button rotates its parent arrow control's tile row one step right.
 */
using System;
using UnityEngine;

[Serializable]
public class arr_right : MonoBehaviour
{
	public virtual void OnMouseUpAsButton()
	{
		transform.parent.GetComponent("ArrowData").SendMessage("ShiftRight");
	}

	public virtual void Main()
	{
	}
}
