/*
 * At start, counts the objects tagged enemyTag into the static Renem. Once Renem is zero or below,
 * it calls Missioncomplete on this object's gui1, only the first time. With no enemies at all,
 * this happens on the first frame.
 */
using UnityEngine;

public class MissionCompleteControllernew : MonoBehaviour {

	public string enemyTag = "Enemy";
	public int missionReward;
	public static string TempEnemyTag;
	public static int Renem;
	bool completed;

	void Awake () {
		TempEnemyTag = enemyTag;
	}

	void Start () {
		Renem = GameObject.FindGameObjectsWithTag(TempEnemyTag).Length;
	}

	void Update () {
		if (Renem <= 0 && !completed) {
			completed = true;
			GetComponent<gui1>().Missioncomplete();
		}
	}
}
