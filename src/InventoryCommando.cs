/*
 * Keeps a single bomb count that stays between 0 and total, and writes it to a text label as
 * "count / total".
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryCommando : MonoBehaviour {
	public Text counter;
	public static InventoryCommando instance;
	public int bomb = -1;
	[field: SerializeField]
	public int bombs { get; private set; }
	public int total = 6;

	void Awake(){
		bombs = 0;
		// A bomb value of -1 means no preset, so the count starts at 0.
		if(bomb != -1) {
			bombs = bomb;
		}
		instance = this;
	}

	void Update(){
		if(counter){
			counter.text = bombs + " / " + total;
		}
		
	}

	public void AddBomb() {
		if(bombs < total) {
			bombs++;
			print("bombs = " + bombs);
		}
	}


	public void RemoveBomb() {
		if (bombs > 0) {
			bombs--;
		}
	}
	
}
