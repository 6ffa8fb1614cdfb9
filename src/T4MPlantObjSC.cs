/*
 * An empty component with no fields or methods; it does something only by being attached.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour
{
}
