using UnityEngine;

public class EnemiesController : MonoBehaviour {

	public GameObject [] enemies;

	public float visibleDistance = 100;
	public float respawnDistance = 100;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		SetVisibleEnemies();
		RespawnEnemies();
	}
	

	public void SetVisibleEnemies(){
		//we have to loop trhough everything
		foreach(GameObject enemy in enemies){
			//check if the enemy is null, they can be destroyed
			if(enemy){
				// Each enemy root must carry EnemyAI on its first child. A root with no children
				// throws here.
				EnemyAI ea = enemy.transform.GetChild(0).GetComponent<EnemyAI>();
				//set visibles enemies on or off
				if(ea){
					//check if our enemy is offline first
					if(ea.goneOffline == false && !ea.amIActive()){
						// Only enemies not gone offline and not active are toggled. They are
						// switched on within visibleDistance or while the map shows. At exactly
						// visibleDistance nothing changes.
						if(Vector3.Distance(ea.Player.position, enemy.transform.position) < visibleDistance || IndicatorDistance.isShowingMap){
							//turn them on
							enemy.SetActive(true);
						}else if(Vector3.Distance(ea.Player.position, enemy.transform.position) > visibleDistance){
							//turn them off
							enemy.SetActive(false);
						}
					}
				}
			}
		}
	}

	public void RespawnEnemies(){
		//we have to loop trhough everything
		foreach(GameObject enemy in enemies){
			//check if the enemy is null, they can be destroyed
			if(enemy){
				EnemyAI ea = enemy.transform.GetChild(0).GetComponent<EnemyAI>();
				//set visibles enemies on or off
				if(ea){
					//check if our enemy is offline first
					if(ea.goneOffline == true && Vector3.Distance(ea.Player.position, enemy.transform.position) > respawnDistance){
						//turn them on
						enemy.SetActive(true);
						//bring them back online
						ea.UpdateRespawn();
						print("respawning....");
					}
				}
			}
		}
	}
}
