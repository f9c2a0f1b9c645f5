/*
 * Counts down ten seconds on the counter label, then removes all arrow controls and moves the bot
 * step by step. Each move is an iTween tween whose completion calls DoNextAction, which invokes
 * the method named by Action again, so the bot repeats its current move until an ActionTrigger it
 * enters changes Action. Reaching the end clears the tiles, builds the next level and restarts the
 * countdown; touching an Endgame object loads the fail scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Walk : MonoBehaviour
{
	public string Action;

	public Vector3 startPos;

	public float timeLeft;

	public int prevInt;

	public bool counting;

	public GameObject[] gameObjects;

	public GameObject[] tileObjects;

	public Walk()
	{
		timeLeft = 10f;
		counting = true;
	}

	public virtual void Start()
	{
		prevInt = (int)Mathf.Floor(timeLeft);
		startPos = transform.position;
		Action = "WalkForward";
	}

	public virtual void Update()
	{
		if (counting)
		{
			Tick();
		}
	}

	public virtual void Tick()
	{
		TextMesh textMesh = (TextMesh)GameObject.Find("counter").GetComponent(typeof(TextMesh));
		if (timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			textMesh.text = timeLeft.ToString();
			// prevInt follows the whole-second floor of timeLeft, e.g. 9.97 gives 9.
			if (prevInt > Mathf.Floor(timeLeft))
			{
				prevInt = (int)Mathf.Floor(timeLeft);
			}
		}
		else
		{
			// counting is cleared first so Update stops calling Tick and StartWalking runs once.
			textMesh.text = "0.00000";
			counting = false;
			StartWalking();
		}
	}

	public virtual void Reset()
	{
		timeLeft = 10f;
		counting = true;
		transform.position = startPos;
	}

	public virtual void SetAction(string nextStr)
	{
		Action = nextStr;
	}

	public virtual void OnMouseUpAsButton()
	{
	}

	public virtual void StartWalking()
	{
		gameObjects = GameObject.FindGameObjectsWithTag("arrows");
		for (int i = 0; i < gameObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(gameObjects[i]);
		}
		DoNextAction();
	}

	public virtual void DoNextAction()
	{
		// Action must name a method on this object, such as WalkForward or HopLeft.
		SendMessage(Action);
	}

	public virtual void WalkForward()
	{
		Hashtable hash = new Hashtable();
		// One forward step is -2.05 along y; LeapForward covers twice that in the same one second.
		hash.Add("y", -2.05f);
		hash.Add("time", 1);
		hash.Add("easetype", "linear");
		hash.Add("oncomplete", "DoNextAction");
		iTween.MoveBy(gameObject, hash);
	}

	public virtual void LeapForward()
	{
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, 5, rigidbody.velocity.z);
		Hashtable hash = new Hashtable();
		hash.Add("y", -4.1f);
		hash.Add("time", 1);
		hash.Add("easetype", "linear");
		hash.Add("oncomplete", "DoNextAction");
		iTween.MoveBy(gameObject, hash);
	}

	public virtual void HopLeft()
	{
		Hashtable hash = new Hashtable();
		hash.Add("x", -2f);
		hash.Add("time", 1);
		hash.Add("easetype", "linear");
		hash.Add("oncomplete", "DoNextAction");
		iTween.MoveBy(gameObject, hash);
	}

	public virtual void HopRight()
	{
		Hashtable hash = new Hashtable();
		hash.Add("x", 2f);
		hash.Add("time", 1);
		hash.Add("easetype", "linear");
		hash.Add("oncomplete", "DoNextAction");
		iTween.MoveBy(gameObject, hash);
	}

	public virtual void EndReached()
	{
		tileObjects = GameObject.FindGameObjectsWithTag("Tile");
		for (int i = 0; i < tileObjects.Length; i++)
		{
			UnityEngine.Object.Destroy(tileObjects[i]);
		}
		GameObject.Find("LevelBase").GetComponent("LevelGen").SendMessage("NextLevel");
		// Reset puts the bot back at startPos and restarts the ten-second countdown.
		Reset();
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Endgame")
		{
			Application.LoadLevel("fail");
		}
	}

	public virtual void Main()
	{
	}
}
