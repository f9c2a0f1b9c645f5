/*
 * Tile trigger that, when the object named bot enters it, removes itself and hands its stored
 * action name to that object's Walk component.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionTrigger : MonoBehaviour
{
	private string Action;

	public ActionTrigger()
	{
		Action = "WalkForward";
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "bot")
		{
			UnityEngine.Object.Destroy(gameObject);
			other.GetComponent("Walk").SendMessage("SetAction", Action);
		}
	}

	public virtual void SetAction(string newAction)
	{
		Debug.Log("foo" + newAction);
		Action = newAction;
	}

	public virtual void Main()
	{
	}
}
