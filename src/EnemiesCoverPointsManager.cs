/*
 * Builds cover points from the children of this object's first child and hands out the nearest
 * free one. GetClosestCoverPoint pauses after each point and publishes its result through
 * selectedPoint, which stays null until the search ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]

public class CoverPoint {
	[HideInInspector]
	public bool occupied = false;
	public Transform Parent;
	[HideInInspector]
	public Transform firingPoint;
	[HideInInspector]
	public Transform safePoint;
}

public class EnemiesCoverPointsManager : MonoBehaviour {

	public CoverPoint[] allPoints;
	[HideInInspector]
	public CoverPoint selectedPoint;
	public static EnemiesCoverPointsManager instance;


	void Awake () {
		instance = this;
	}

	void Start () {
		// Each child of the first child is one cover spot; its child 0 becomes the safe point and
		// child 1 the firing point.
		allPoints = new CoverPoint[transform.GetChild(0).childCount];
		
		for (int i = 0; i < transform.GetChild(0).childCount; i++) {
			allPoints[i] = new CoverPoint();
			allPoints[i].Parent = transform.GetChild(0).GetChild(i);
			allPoints[i].occupied = false;

			if(allPoints[i].safePoint == null){
				allPoints[i].safePoint = allPoints[i].Parent.GetChild(0);
			}

			if(allPoints[i].firingPoint == null){
				allPoints[i].firingPoint = allPoints[i].Parent.GetChild(1);
			}
		}
	}

	public IEnumerator GetClosestCoverPoint(Vector3 pos){
		selectedPoint = null;
		CoverPoint _selectedPoint = null;
		foreach (CoverPoint point in allPoints) {
			if(!point.occupied){
				if(_selectedPoint == null){
					_selectedPoint = point;
					_selectedPoint.occupied = true;
				}
			
				// A nearer free point takes over, releasing the old candidate, so only the current
				// candidate stays reserved between pauses.
				if(Vector3.Distance(_selectedPoint.Parent.position, pos) > Vector3.Distance(point.Parent.position, pos)){
					_selectedPoint.occupied = false;
					_selectedPoint = point;
					_selectedPoint.occupied = true;
				}
			}
			yield return new WaitForSeconds(0);
		}
		
		if(_selectedPoint == null){
			// With no free point, the search restarts as a new coroutine.
			StartCoroutine(GetClosestCoverPoint(pos));
		}else{
			selectedPoint = _selectedPoint;
			selectedPoint.occupied = true;
			selectedPoint.Parent.GetComponent<LookAtTarget>().enabled = true;
		}
	}
}
