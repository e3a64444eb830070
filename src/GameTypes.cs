/*
 * Lists the two game modes, Classic and TimeAttack, as serializable values.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum GameTypes {
	Classic,
	TimeAttack
}
