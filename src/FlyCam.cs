/*
 * Moves the object in a loop through the static WaypointCam.waypoints array. Each frame it turns
 * part of the way toward the current waypoint and moves forward along its own facing. Once that
 * waypoint is closer than magnitudeMax, it targets the next one and wraps back to the first at the
 * end.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour
{
    int currentWaypoint = 0;

    public float rotateSpeed = 1f;
    public float moveSpeed = 10f;
    public float magnitudeMax = 10f;

    void Update()
    {

        if (WaypointCam.waypoints.Length > 0)
        {
            
            Vector3 targetRelativePosition = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z));

            Vector3 targetPosition = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z);
            Quaternion targetRotation = Quaternion.LookRotation(targetPosition - transform.position);

            // The Slerp fraction is deltaTime * rotateSpeed. At 60 fps with rotateSpeed 1, each
            // frame closes about 1/60 of the remaining angle.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);

            Vector3 forward = transform.TransformDirection(Vector3.forward);
            // Movement follows the current facing, not the direct line to the target.
            transform.position += forward * moveSpeed * Time.deltaTime;

            // The distance is taken in local space. With magnitudeMax 10, a waypoint 9 units away
            // counts as reached.
            if (targetRelativePosition.magnitude < magnitudeMax)
            {

                currentWaypoint++;
                if (currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }
        }   
    }
}
