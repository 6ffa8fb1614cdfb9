using UnityEngine;

/// <summary>
/// Tracks how much cash the player has gained since this scene started, by comparing against the
/// bank read at start.
/// </summary>
public class AmmoUsedCost : MonoBehaviour
{
	// Use this for initialization
	void Start () {

		AmmoUsedPrice = 0;
		DestructionReward = 0;
		temp = PlayerPrefs.GetInt ("cash");//loads the bank of player

	}

	private int temp;
	public int AmmoUsedPrice;
	public int DestructionReward;
	void Update()
	{

		// Recomputed every frame, so it follows any cash change made elsewhere during the scene.
		DestructionReward = PlayerPrefs.GetInt ("cash") - temp;//substracts the bank of the player after getting rewards



	}



}
