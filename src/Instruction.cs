/*
 * Serializable pair of an instruction identifier and its delay.
 */
using UnityEngine;

[System.Serializable]
public class Instruction {
	public string instructionID;
	public float delay;
}
