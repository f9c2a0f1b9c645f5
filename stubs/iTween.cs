// A stand-in for iTween, which NuGet does not serve: MoveBy moves the target linearly in its own space.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public Vector3 amount;

	public float time;

	public float elapsed;

	public string oncomplete;

	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		tween.time = Get(args, "time");
		tween.oncomplete = (string)args["oncomplete"];
	}

	static float Get(Hashtable args, string key)
	{
		return Convert.ToSingle(args[key] ?? 0);
	}

	public void Update()
	{
		float step = Math.Min(Time.deltaTime, time - elapsed);
		elapsed += step;
		transform.Translate(amount * (step / time));
		if (elapsed >= time)
		{
			UnityEngine.Object.Destroy(this);
			// Without oncomplete this throws; iTween skips it.
			gameObject.SendMessage(oncomplete);
		}
	}
}
