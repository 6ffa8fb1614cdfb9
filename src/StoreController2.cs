/*
 * Runs the helicopter store screen. Start reads the saved "HeliNum" and shows that helicopter with
 * its price and its Life, speed and Missiles values from PlayerPrefs. ChangeHeli swaps the visible
 * model and relabels the UI for the newly selected helicopter. The purchase button's sprite acts
 * as shared state: the "play" sprite means the shown helicopter is owned, so enter either starts
 * missions or calls BuyHeli. Ownership flags, cash and the selected helicopter all live in
 * PlayerPrefs, which the other scenes loaded from here also read.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;
using Firebase.Analytics;

public class StoreController2 : MonoBehaviour
{
    /// <summary>
    /// The model currently shown; ChangeHeli, BuyHeli, enter and Upgrde all branch on its
    /// GameObject name.
    /// </summary>
    GameObject CurrentHeli;
    public Text text;
    public Text DollarText;
    public Text Price;
    /// <summary>
    /// Holds the Price label's text as it was set in the scene, captured in Start, so every later
    /// price string is that prefix plus a number rather than growing on each change.
    /// </summary>
    string tex;
    public GameObject Appache;
    public GameObject Tiger;
    public GameObject Cobra;
    public GameObject Havoc;
    public GameObject Mi17;
    public Text Life;
    public Text Speed;
    public Text MissileCpacity;
    public Button purchse;
    public Sprite play;
    public Sprite Purchs;
    public Button Upgrade;
    public GameObject PriceTag;
    public GameObject CommingSoon;
    public AudioClip click;
    public GameObject RateUs;
    /// <summary>
    /// Static, so it keeps its value across scene loads and limits the rate dialog to one showing
    /// per app session.
    /// </summary>
    public static bool RateShown;
    public GameObject Videodialog;
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("Rated", 1);
        LoadVideoAd();
        // The dialog needs three things: not yet rated, MissionCompleteController.PlayRateChk set,
        // and not already shown this session.
        if (PlayerPrefs.GetInt("Rated", 0) == 0 && MissionCompleteController.PlayRateChk && StoreController2.RateShown == false)
        {
            RateUs.SetActive(true);
            StoreController2.RateShown = true;
        }
        // HeliNum must be 1 to 5; any other value leaves CurrentHeli unset, and the SetActive call
        // after the branches then throws a NullReferenceException.
        int i = PlayerPrefs.GetInt("HeliNum", 1);
        if (i == 1)
        {
            CurrentHeli = Appache;
            // Each branch captures tex before writing Price, because Price.text is overwritten
            // right after and tex is the only copy of the original prefix.
            tex = Price.text;
            // Appending an empty string leaves the label as its prefix: helicopter 1 is owned from
            // the start, so it has no price, and its PriceTag is hidden.
            Price.text = tex + string.Empty;
            Life.text = "Life = " + PlayerPrefs.GetInt("AppcheHP", 600);
            Speed.text = "speed = " + PlayerPrefs.GetInt("AppcheTopSpeed", 60) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("AppcheMissleCapacity", 8);
            PriceTag.SetActive(false);
        }
        else if (i == 2)
        {
            CurrentHeli = Tiger;
            tex = Price.text;
            Price.text = tex + 220000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("TigerHP", 700);
            Speed.text = "speed = " + PlayerPrefs.GetInt("TigerTopSpeed", 65) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("TigerMissleCapacity", 8);

        }
        else if (i == 3)
        {
            CurrentHeli = Cobra;
            tex = Price.text;
            Price.text = tex + 300000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("CobraHP", 700);
            Speed.text = "speed = " + PlayerPrefs.GetInt("CobraTopSpeed", 70) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("CobraMissleCapacity", 8);

        }
        else if (i == 4)
        {
            CurrentHeli = Havoc;
            tex = Price.text;
            Price.text = tex + 400000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("HavocHP", 1000);
            Speed.text = "speed = " + PlayerPrefs.GetInt("HavocTopSpeed", 80) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("HavocMissleCapacity", 14);

        }
        else if (i == 5)
        {
            CurrentHeli = Mi17;
            tex = Price.text;
            Price.text = tex + 400000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("Mi17HP", 600);
            Speed.text = "speed = " + PlayerPrefs.GetInt("Mi17TopSpeed", 40) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("Mi17MissleCapacity", 16);

        }
        // Shows the saved helicopter with the play sprite and the Upgrade button, since a stored
        // HeliNum only ever comes from enter or Upgrde for an owned helicopter.
        CurrentHeli.SetActive(true);
        DollarText.text = "" + PlayerPrefs.GetInt("cash", 0);
        purchse.image.sprite = play;
        Upgrade.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt("sound", 1) == 1)
            {
                AudioSource.PlayClipAtPoint(this.click, new Vector3(0, 0, 0));
            }
            Application.LoadLevel("mainmenu");
        }
        // Rewritten every frame so the shown cash follows any change to the "cash" pref, including
        // changes made outside this script.
        DollarText.text = "" + PlayerPrefs.GetInt("cash", 0);
    }
    public void back()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(this.click, new Vector3(0, 0, 0));
        }
        Application.LoadLevel("mainmenu");

    }
    /// <summary>
    /// Hides the old model before showing the new one so only one is visible. It then puts the UI
    /// in the "not owned" state and lets each branch switch back to play and Upgrade when the
    /// helicopter's ownership flag is 1.
    /// </summary>
    public void ChangeHeli(GameObject Heli)
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(this.click, new Vector3(0, 0, 0));
        }
        CurrentHeli.SetActive(false);
        Heli.SetActive(true);
        CurrentHeli = Heli;
        // Clears any purchase message still on screen, so it does not carry over to another
        // helicopter.
        DisableText();
        purchse.image.sprite = Purchs;
        Upgrade.gameObject.SetActive(false);
        purchse.gameObject.SetActive(true);
        PriceTag.SetActive(true);
        if (CurrentHeli.name == "Tiger")
        {
            CommingSoon.SetActive(false);
            Price.text = tex + 220000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("TigerHP", 700);
            Speed.text = "speed = " + PlayerPrefs.GetInt("TigerTopSpeed", 65) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("TigerMissleCapacity", 8);
            if (PlayerPrefs.GetInt("tigerstat", 0) == 1)
            {

                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
                

            }


        }


        else if (CurrentHeli.name == "Gunship")
        {
            CommingSoon.SetActive(false);
            Price.text = tex + string.Empty;
            purchse.image.sprite = play;
            Upgrade.gameObject.SetActive(true);
            Life.text = "Life = " + PlayerPrefs.GetInt("AppcheHP", 600);
            Speed.text = "speed = " + PlayerPrefs.GetInt("AppcheTopSpeed", 60) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("AppcheMissleCapacity", 8);
            PriceTag.SetActive(false);
        }
        else if (CurrentHeli.name == "Cobra")
        {
            CommingSoon.SetActive(false);
            Price.text = tex + 300000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("CobraHP", 700);
            Speed.text = "speed = " + PlayerPrefs.GetInt("CobraTopSpeed", 70) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("CobraMissleCapacity", 8);
            if (PlayerPrefs.GetInt("Cobrastat", 0) == 1)
            {

                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }


        }
        else if (CurrentHeli.name == "havoc")
        {
            CommingSoon.SetActive(false);
            Price.text = tex + 400000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("HavocHP", 1000);
            Speed.text = "speed = " + PlayerPrefs.GetInt("HavocTopSpeed", 80) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("HavocMissleCapacity", 14);
            if (PlayerPrefs.GetInt("Havocstat", 0) == 1)
            {

                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }


        }
        else if (CurrentHeli.name == "mi17showcase")
        {
            CommingSoon.SetActive(false);
            Price.text = tex + 400000 + "$";
            Life.text = "Life = " + PlayerPrefs.GetInt("Mi17HP", 600);
            Speed.text = "speed = " + PlayerPrefs.GetInt("Mi17TopSpeed", 40) + "%";
            MissileCpacity.text = "Missiles = " + PlayerPrefs.GetInt("Mi17MissleCapacity", 16);
            if (PlayerPrefs.GetInt("Mi17stat", 0) == 1)
            {

                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }


        }
        else if (CurrentHeli.name == "Text")
        {
            Price.text = string.Empty;
            Life.text = string.Empty;
            Speed.text = string.Empty;
            MissileCpacity.text = string.Empty;
            Upgrade.gameObject.SetActive(false);
            purchse.gameObject.SetActive(false);
            PriceTag.SetActive(false);
        }



        else
        {
            // Any other name is treated as not yet available. For example, a prefix of "Price: "
            // gives "Price: 500000$+", with stats shown as n/a and the CommingSoon object
            // displayed.
            Price.text = tex + 500000 + "$+";
            Life.text = "Life = n/a";
            Speed.text = "speed = n/a";
            MissileCpacity.text = "Missiles = n/a";
            Upgrade.gameObject.SetActive(false);
            purchse.gameObject.SetActive(false);
            PriceTag.SetActive(false);
            CommingSoon.SetActive(true);
        }
    }
    /// <summary>
    /// Each branch first checks the ownership flag, then requires cash strictly greater than the
    /// price. For example, with cash of exactly 220000 the Tiger shows "You dont have enough
    /// money", while with 250000 it is bought and 30000 is left. Every message is cleared by
    /// DisableText after three seconds.
    /// </summary>
    public void BuyHeli()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(this.click, new Vector3(0, 0, 0));
        }
        if (CurrentHeli.name == "Gunship")
        {
            text.text = "You already have this helicopter";
            Invoke("DisableText", 3f);
        }
        else if (CurrentHeli.name == "Tiger")
        {
            if (PlayerPrefs.GetInt("tigerstat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3f);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 220000)
            {
                text.text = "You got a new helicopter";
                // The ownership flag is set before cash is deducted. ChangeHeli and enter both
                // rely on this flag, or on the play sprite set below, to treat the helicopter as
                // owned.
                PlayerPrefs.SetInt("tigerstat", 1);
                Invoke("DisableText", 3f);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 220000);
                DollarText.text = "" + PlayerPrefs.GetInt("cash", 0);
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3f);
            }
        }
        else if (CurrentHeli.name == "Cobra")
        {
            if (PlayerPrefs.GetInt("Cobrastat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3f);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 300000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("Cobrastat", 1);
                Invoke("DisableText", 3f);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 300000);
                DollarText.text = "" + PlayerPrefs.GetInt("cash", 0);
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3f);
            }
        }
        else if (CurrentHeli.name == "havoc")
        {
            if (PlayerPrefs.GetInt("Havocstat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3f);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 400000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("Havocstat", 1);
                Invoke("DisableText", 3f);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 400000);
                DollarText.text = "" + PlayerPrefs.GetInt("cash", 0);
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3f);
            }
        }
        else if (CurrentHeli.name == "mi17showcase")
        {
            if (PlayerPrefs.GetInt("Mi17stat", 0) == 1)
            {
                text.text = "You already have this helicopter";
                Invoke("DisableText", 3f);
            }
            else if (PlayerPrefs.GetInt("cash", 0) > 400000)
            {
                text.text = "You got a new helicopter";
                PlayerPrefs.SetInt("Mi17stat", 1);
                Invoke("DisableText", 3f);
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - 400000);
                DollarText.text = "" + PlayerPrefs.GetInt("cash", 0);
                purchse.image.sprite = play;
                Upgrade.gameObject.SetActive(true);
            }
            else
            {
                text.text = "You dont have enough money";
                Invoke("DisableText", 3f);
            }
        }


        else
        {
            text.text = "cant get this in beginner level";
            Invoke("DisableText", 3f);
        }
    }
    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed clearing of messages in
    /// BuyHeli.
    /// </summary>
    void DisableText()
    {
        text.text = string.Empty;
    }
    public void enter()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(this.click, new Vector3(0, 0, 0));
        }
        // The sprite is the only ownership check here: ChangeHeli, Start and a successful BuyHeli
        // set it to play for owned helicopters.
        if (purchse.image.sprite == play)
        {
            // The name-to-number mapping must match the order in Start, which turns the number
            // back into a model and its stat keys.
            if (CurrentHeli.name == "Gunship")
            {
                PlayerPrefs.SetInt("HeliNum", 1);
            }
            else if (CurrentHeli.name == "Tiger")
            {
                PlayerPrefs.SetInt("HeliNum", 2);
            }
            else if (CurrentHeli.name == "Cobra")
            {
                PlayerPrefs.SetInt("HeliNum", 3);
            }
            else if (CurrentHeli.name == "havoc")
            {
                PlayerPrefs.SetInt("HeliNum", 4);
            }
            else if (CurrentHeli.name == "mi17showcase")
            {
                PlayerPrefs.SetInt("HeliNum", 5);
            }
            

            // A name not matched above leaves HeliNum as it was, so the Missions scene receives
            // the previously saved helicopter.
            Application.LoadLevel("Missions");
        }
        else
        {

            BuyHeli();

        }
    }
    public void Upgrde()
    {
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            AudioSource.PlayClipAtPoint(this.click, new Vector3(0, 0, 0));
        }
        // Saves the selection so the upgrade scene and a later return to this store both open on
        // this helicopter, since Start reads HeliNum.
        if (CurrentHeli.name == "Gunship")
        {
            PlayerPrefs.SetInt("HeliNum", 1);
        }
        else if (CurrentHeli.name == "Tiger")
        {
            PlayerPrefs.SetInt("HeliNum", 2);
        }
        else if (CurrentHeli.name == "Cobra")
        {
            PlayerPrefs.SetInt("HeliNum", 3);
        }
        else if (CurrentHeli.name == "havoc")
        {
            PlayerPrefs.SetInt("HeliNum", 4);
        }
        else if (CurrentHeli.name == "mi17showcase")
        {
            PlayerPrefs.SetInt("HeliNum", 5);
        }
        // Set before loading so the upgrade scene can see that it was entered from this store.
        MainMenuController.PreviousScene = "store2";
        Application.LoadLevel("upgradescene");
    }
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        // Storing Rated as 1 stops Start from showing the dialog in later sessions, in addition to
        // the session-only RateShown flag.
        PlayerPrefs.SetInt("Rated", 1);
        DissmisRate();
    }
    public void DissmisRate()
    {
        RateUs.SetActive(false);
    }

    public void ShowVideoDialog()
    {
        Videodialog.SetActive(true);
    }
    public void CloseVideoDialog()
    {
        Videodialog.SetActive(false);
    }

    public void LoadVideoAd()
    {
    }

    public void ShowVideoAd()
    {
    }

}
