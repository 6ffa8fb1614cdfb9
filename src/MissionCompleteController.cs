/*
 * Holds a single static flag, PlayRateChk, with no behaviour of its own.
 */
using UnityEngine;

public class MissionCompleteController : MonoBehaviour {

	public static bool PlayRateChk;
}
