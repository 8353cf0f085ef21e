/*
 * On release, restores the saved scale, sends commandMessage to every object in brain and lowers
 * the stored "Cheat" count, then deactivates this object and its children.
 */
using System;
using UnityEngine;

[Serializable]
public class SendMessageToMultiple : MonoBehaviour
{
	public string commandMessage = "cheat";
	public GameObject[] brain;
	public Vector3 originalScale;

	public virtual void Start()
	{
		originalScale = this.transform.localScale;
	}

	public virtual void xMouseDown()
	{
		this.transform.localScale = originalScale * 0.9f;
	}

	public virtual void xMouseUp()
	{
		this.transform.localScale = originalScale;
		goDoIt();
	}

	public virtual void goDoIt()
	{
		int index = 0;
		int count = brain.Length;
		while (index < count)
		{
			GameObject target = brain[index];
			target.SendMessage(commandMessage);
			index++;
		}
		// The count never drops below zero, and an empty brain array still lowers it.
		int cheats = PlayerPrefs.GetInt("Cheat", 0);
		if (cheats > 0)
		{
			PlayerPrefs.SetInt("Cheat", cheats - 1);
		}
		this.gameObject.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
