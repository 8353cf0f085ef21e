/*
 * Serializable holder for two integers, value and face.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayingCardObjectLite {
public int value;
public int face;
}
