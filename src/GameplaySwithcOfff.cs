/*
 * Each frame, once the shared level status is Failed, Clear or Restart, deactivates both assigned
 * objects; nothing here reactivates them.
 */
using UnityEngine;

public class GameplaySwithcOfff : MonoBehaviour {

    public GameObject gameplay;
    public GameObject CobraHeli;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update ()
    {
        if(LevelControl.instance.gameStatus == GameStatus.Failed || 
            LevelControl.instance.gameStatus == GameStatus.Clear ||
            LevelControl.instance.gameStatus == GameStatus.Restart)
        {
            gameplay.SetActive(false);
            CobraHeli.SetActive(false);
        }
	}
}
