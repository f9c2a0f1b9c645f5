/*
 * Waits four seconds after the scene starts, then loads the title scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class waitreload : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(4);
		Application.LoadLevel("title");
	}

	public virtual void Main()
	{
	}
}
