/*
 * Raises the stored "Bank" amount to 500 at scene start whenever it is lower.
 */
using System;
using UnityEngine;

[Serializable]
public class StartingBank : MonoBehaviour {
    void Start() {
		if (PlayerPrefs.GetInt("Bank", 500) < 500){
			PlayerPrefs.SetInt("Bank", 500);
		}
	}

    void Update() {
	}
}
