using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SendMessageToMultiple : MonoBehaviour
{
	public string commandMessage = "cheat";
	public GameObject[] brain;
	public Vector3 originalScale;

	public virtual void Start()
	{
		originalScale = ((Component)this).transform.localScale;
	}

	public virtual void xMouseDown()
	{
		((Component)this).transform.localScale = originalScale * 0.9f;
	}

	public virtual void xMouseUp()
	{
		((Component)this).transform.localScale = originalScale;
		goDoIt();
	}

	public virtual void goDoIt()
	{
		int index = 0;
		int count = 0;
		count = brain.Length;
		index = 0;
		// Every target gets the command before any charge is used.
		while (index < count)
		{
			GameObject target = brain[index];
			target.SendMessage(commandMessage);
			index++;
		}
		// A charge is taken only if one remains, so the stored count never goes below 0. The
		// button hides either way.
		int cheats = PlayerPrefs.GetInt("Cheat", 0);
		if (cheats > 0)
		{
			PlayerPrefs.SetInt("Cheat", cheats - 1);
		}
		((Component)this).gameObject.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
