/*
 * Animates a results panel's cash figures, counting each one up by 40 per frame toward targets
 * read from AmmoUsedCost and MissionCompleteControllernew on the object named GUI. The total
 * target is recomputed on each enable, and every counter is zeroed on disable, so the count-up
 * replays whenever the panel is shown again. Once the total counter reaches its target, the
 * panel's AudioSource, if present, is stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour {
    public Text MissionRewardText;
    public Text DestructionReward;
    public Text TotalCashText;
    public Text AmmoUsed;
    int DR;
    int AMU;
    int MR;
    int TTC;
    int TotalCash;
	// Use this for initialization
	void Start () {
        TTC = GameObject.Find("GUI").GetComponent<AmmoUsedCost>().DestructionReward - GameObject.Find("GUI").GetComponent<AmmoUsedCost>().AmmoUsedPrice + GameObject.Find("GUI").GetComponent<MissionCompleteControllernew>().missionReward;
        
    }

    void OnEnable()
    {
        // Target total is destruction reward minus ammo cost plus mission reward; e.g. 1000 - 200
        // + 500 = 1300, reached on the 33rd frame at 1320, since steps of 40 can pass the target.
        TTC = GameObject.Find("GUI").GetComponent<AmmoUsedCost>().DestructionReward - GameObject.Find("GUI").GetComponent<AmmoUsedCost>().AmmoUsedPrice + GameObject.Find("GUI").GetComponent<MissionCompleteControllernew>().missionReward;
    }

	// Update is called once per frame
	void Update () {
        if (DR < GameObject.Find("GUI").GetComponent<AmmoUsedCost>().DestructionReward)
        {
            DR += 40;
            DestructionReward.text = "$" + DR.ToString();
        }
        if (AMU < GameObject.Find("GUI").GetComponent<AmmoUsedCost>().AmmoUsedPrice)
        {
            AMU += 40;
            AmmoUsed.text = "$" + AMU.ToString();
        }
        if (TotalCash < TTC)
        {
            TotalCash += 40;
            TotalCashText.text = "$" + TotalCash.ToString();
        }
        else
        {
            if(GetComponent<AudioSource>()!=null)
            GetComponent<AudioSource>().Stop();
        }
        if (gameObject.name == "MissionComplete")
        {
            if (MR < GameObject.Find("GUI").GetComponent<MissionCompleteControllernew>().missionReward)
            {
                MR += 40;
                MissionRewardText.text = "$" + MR.ToString();
            }
        }
        else
        {
            MissionRewardText.text = "$0";
        }


	}

    void OnDisable()
    {
        DR = 0;
        AMU = 0;
        MR = 0;
        TTC = 0;
        TotalCash = 0;
    }
}
