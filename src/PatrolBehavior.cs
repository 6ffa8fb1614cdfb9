/*
 * Moves this object around patrolPoints in a loop using a two-state machine run in FixedUpdate. In
 * the moving state it eases toward the current point. Once within 1 unit, it waits a random time
 * between the min and max delays and then targets the next point.
 */
using UnityEngine;

public class PatrolBehavior : MonoBehaviour {

    private enum PatrolBehaviorState
    {
        MovingToNextPatrolPoint,
        WaitingForNextMove
    }

    public Transform[] patrolPoints;
    public float patrolWalkSpeed = 2.0f;
    public float patrolRotationSpeed = 2.0f;
    public float delayAtPatrolPointMin;
    public float delayAtPatrolPointMax;

    public static bool lastState = false;

    private PatrolBehaviorState patrolBehaviorState;
    private int patrolPointIndex;
    private float timeToWaitBeforeNextMove;

	// Use this for initialization
	void Start () {
        patrolPointIndex = 0;
        patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
        // The float overload of Random.Range can return any value from min to max, including both
        // ends.
        timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
	}
	
	void FixedUpdate () {
	    if (patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint)
        {
            UpdateMovingToNextPatrolPoint();
        }
	    else if (patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove)
        {
            UpdateWaitingForNextMove();
        }
	}

    Vector3 GetCurrentDestination()
    {
        return patrolPoints[patrolPointIndex].position;
    }

    void ChooseNextDestination()
    {
        patrolPointIndex += 1;
        // GetLength(0) is the array length here. With 3 points the index runs 0, 1, 2 and then
        // back to 0.
        if (patrolPointIndex >= patrolPoints.GetLength(0))
        {
            patrolPointIndex = 0;
        }
    }

    void UpdateMovingToNextPatrolPoint()
    {
        Vector3 currentDest = GetCurrentDestination();

        // Each physics step covers walkSpeed/1000 of the remaining distance. At the default 2.0
        // and 10 units away, that is 0.02 units, so movement slows as the point gets closer.
        transform.position = Vector3.Lerp(transform.position, currentDest, patrolWalkSpeed/1000);
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(currentDest - transform.position), patrolRotationSpeed/1000);

        // The distance is measured after this step's move, so arrival is noticed on the step that
        // crosses the 1-unit mark.
        float distance = (GetCurrentDestination()-transform.position).magnitude;
        if (distance < 1f)
        {
            timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
            patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
        }
    }

    void UpdateWaitingForNextMove()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed physics step, so the wait counts
        // down in real seconds.
        timeToWaitBeforeNextMove -= Time.deltaTime;
        if (timeToWaitBeforeNextMove < 0)
        {
            ChooseNextDestination();
            patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
        }
    }
}
