/*
 * Drives a helicopter shop screen where one helicopter object is shown at a time and purchases are
 * paid from the saved "cash" preference. ChangeHeli swaps the visible object and sets its price
 * label; BuyHeli then uses that object's name to decide whether it is owned, affordable or
 * unavailable, storing ownership in per-helicopter preference flags. Each status message is
 * cleared three seconds later by a delayed DisableText call.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController : MonoBehaviour {
    /// <summary>
    /// Starts as the object tagged Player and is replaced on each ChangeHeli call; prices and
    /// purchases are chosen by its name.
    /// </summary>
    GameObject CurrentHeli;
    public Text text;
    public Text DollarText;
    public Text Price;
    string tex;
	// Use this for initialization
	void Start () {

        CurrentHeli = GameObject.FindWithTag("Player");
        DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString() + " $";
        // The label's initial text is kept as a prefix so each price update replaces only the
        // amount instead of appending to it.
        tex = Price.text;
        Price.text = tex+"400000$";
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void back()
    {
        Application.LoadLevel("mainmenu");
    }

    public void ChangeHeli(GameObject Heli)
    {
        CurrentHeli.SetActive(false);
        Heli.SetActive(true);
        CurrentHeli = Heli;
        // Clears the current status message as soon as the shown helicopter changes.
        DisableText();
        if (CurrentHeli.name=="Tiger")
        {
            Price.text = tex + "220000$";
        }
        else if (CurrentHeli.name == "Gunship")
        {
            Price.text = tex + "400000$";
        }
        else if (CurrentHeli.name == "Cobra")
        {
            Price.text = tex + "300000$";
        }
        else
        {
            Price.text = tex + "500000+ $";
        }

    }

    public void BuyHeli()
    {
        // Gunship counts as owned without any preference check, and names without a branch below
        // cannot be bought.
        if(CurrentHeli.name == "Gunship")
        {
            text.text = "You already have this helicopter";
            Invoke("DisableText",3);
        }
        else if (CurrentHeli.name == "Tiger")
        {
            if(PlayerPrefs.GetInt("tigerstat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3);
            }
            else
            {
                // Cash must be greater than the price, so exactly 220000 is not enough; e.g.
                // 250000 buys it and leaves 30000.
                if (PlayerPrefs.GetInt("cash", 0) > 220000)
                {
                    text.text = "You get a new helicopter";
                    PlayerPrefs.SetInt("tigerstat", 1);
                    Invoke("DisableText", 3);
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 220000);
                    DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString() + " $";
                }
                else
                {
                    text.text = "You dont have enough money";
                    Invoke("DisableText", 3);
                }
            }
            
        }
        else if (CurrentHeli.name == "Cobra")
        {
            if (PlayerPrefs.GetInt("Cobrastat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3);
            }
            else
            {
                if (PlayerPrefs.GetInt("cash", 0) > 300000)
                {
                    text.text = "You get a new helicopter";
                    PlayerPrefs.SetInt("Cobrastat", 1);
                    Invoke("DisableText", 3);
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 300000);
                    DollarText.text = PlayerPrefs.GetInt("cash", 0).ToString() + " $";
                }
                else
                {
                    text.text = "You dont have enough money";
                    Invoke("DisableText", 3);
                }
            }
        }
        else
        {
            text.text = "cant get this in beginner level";
            Invoke("DisableText", 3);
        }
    }
    void DisableText()
    {
        text.text = string.Empty;
    }
}
