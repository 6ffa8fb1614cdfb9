// Replacement for the on-screen controls asset's stick (third-party asset).
using UnityEngine;

public class CNAbstractController : MonoBehaviour {

	public float GetAxis (string axisName) {
		return Input.GetAxis(axisName);
	}
}
