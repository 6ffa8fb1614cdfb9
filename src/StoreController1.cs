/*
 * Runs a vehicle selection screen that shows one entry of helis at a time, saves the selected
 * index as "helinum" and unlocks entries with the saved "cash" preference. next and previous start
 * a plate animation, swap the visible entry 1.2 s later, refresh name, price, stat bars and
 * Play/Buy buttons through helicheker at 1.25 s, and ignore further presses until disboolin runs
 * at 2.75 s. Buy charges a fixed price per index, sets an ownership flag and adds four boosts, or
 * opens the purchase bundle panel when cash is short. On wake, music and sound volumes are scaled
 * by their saved preferences.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Firebase.Analytics;

public class StoreController1 : MonoBehaviour {
    public GameObject[] helis;
    /// <summary>
    /// Index into helis of the shown entry; restored from "helinum" in Start and kept within 0 to
    /// helis.Length - 1 by the wraparound in next3 and previous3.
    /// </summary>
    int i;
    /// <summary>
    /// True while a switch is running; next and previous do nothing until disboolin clears it.
    /// </summary>
    bool chk;
    public Text dollartext;
    public GameObject play;
    public GameObject buy;
    bool boost;
    bool boostin;
    int speed;
    public AudioClip ButtonClick;
    public Text JetName;
    public Text jetPrice;
    public GameObject PurchaseBundle;
    public GameObject NextButton;
    public GameObject PreviousButton;
    public Image Speed;
    public Image Sheild;
    public Image Missiles;
    public GameObject TopBar;
    public AudioSource[] Soundaudio;
    /// <summary>
    /// Must be at least as long as Soundaudio, since Awake stores each source's starting volume at
    /// the same index.
    /// </summary>
    public float[] Soun;
    float musicVolumeTemp;
    /// <summary>
    /// Its "start" bool is set when a switch begins and cleared by disboolin.
    /// </summary>
    public Animator plate;

    void Awake()
    {
        // An object named BGMusic with an AudioSource must exist; its base volume is multiplied by
        // the saved "music" preference, e.g. 0.8 × 0.5 plays at 0.4.
        musicVolumeTemp = GameObject.Find("BGMusic").GetComponent<AudioSource>().volume;
        print(PlayerPrefs.GetFloat("music"));
        GameObject.Find("BGMusic").GetComponent<AudioSource>().volume = musicVolumeTemp * PlayerPrefs.GetFloat("music");
        
        // Base volumes are stored in a first pass and scaled in a second, so each source ends at
        // its base volume times the "sound" preference.
        for (int i = 0; i < Soundaudio.Length; i++)
        {
            Soun[i] = Soundaudio[i].GetComponent<AudioSource>().volume;
        }

        for (int i = 0; i < Soundaudio.Length; i++)
        {
            Soundaudio[i].GetComponent<AudioSource>().volume = Soun[i] * PlayerPrefs.GetFloat("sound");
        }
        
    }
    void Start()
    {
        // Keeps the device screen from dimming while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Restores the selection saved on a previous switch; the stored value must be a valid
        // index into helis.
        i = PlayerPrefs.GetInt("helinum", 0);
        helis[i].SetActive(true);
        helicheker();
    }

    void Update()
    {
        // Rewrites the cash label every frame without the "$" that helicheker adds, so that prefix
        // shows for at most one frame.
        dollartext.text = PlayerPrefs.GetInt("cash", 0).ToString();
        // The back key closes the purchase panel if it is open; otherwise it returns to
        // NightMenuScene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PurchaseBundle.activeInHierarchy)
            {
                ClosePurchaseBundle();
            }
            else
            {
                Application.LoadLevel("NightMenuScene");
            }

        }
    }

    public void next()
    {
        if (!chk)
        {
            plate.SetBool("start", true);
            // At the last index the selection wraps to 0; e.g. with 5 entries, index 4 moves to 0.
            if (i < helis.Length - 1)
            {
                Invoke("next2", 1.2f);
            }
            else
            {
                Invoke("next3", 1.2f);
            }
            Invoke("helicheker", 1.25f);
            Invoke("disboolin", 2.75f);
            chk = true;
        }
    }

    /// <summary>
    /// Hides the current entry, advances and saves the index, then shows the new entry; next has
    /// already checked that the index is below the last.
    /// </summary>
    void next2()
    {
        helis[i].SetActive(false);
        i = i + 1;
        PlayerPrefs.SetInt("helinum", i);
        helis[i].SetActive(true);
    }

    void next3()
    {
        helis[i].SetActive(false);
        i = 0;
        PlayerPrefs.SetInt("helinum", i);
        helis[i].SetActive(true);
    }

    public void previous()
    {
        if (!chk)
        {
            plate.SetBool("start", true);
            // At index 0 the selection wraps to the last entry; e.g. with 5 entries, 0 moves to 4.
            if (i > 0)
            {
                Invoke("previous2", 1.2f);
            }
            else
            {
                Invoke("previous3", 1.2f);
            }
            Invoke("helicheker", 1.25f);
            Invoke("disboolin", 2.75f);
            chk = true;
        }
    }

    void previous2()
    {
        helis[i].SetActive(false);
        i = i - 1;
        PlayerPrefs.SetInt("helinum", i);
        helis[i].SetActive(true);
    }

    void previous3()
    {
        helis[i].SetActive(false);
        i = helis.Length - 1;
        PlayerPrefs.SetInt("helinum", i);
        helis[i].SetActive(true);
    }


    /// <summary>
    /// Only indexes 0 to 4 have a branch; for any other index the labels, bars and buttons keep
    /// what the previous call set.
    /// </summary>
    void helicheker()
    {
        dollartext.text = "$" + PlayerPrefs.GetInt("cash", 0).ToString();
        // Index 0 needs no purchase, so its price is blank and Play is shown without checking a
        // flag.
        if (i == 0)
        {
            jetPrice.text = string.Empty;
            play.SetActive(true);
            buy.SetActive(false);
            JetName.text = "BELL AH-1Z VIPER";
            // Each bar's x scale is its fill amount; y and z are copied from the Speed bar, so all
            // three bars share its height and depth.
            Speed.rectTransform.localScale = new Vector3(0.35f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.3f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.4f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);

        }
        else if (i == 1)
        {
            JetName.text = "ATAK - 120";
            jetPrice.text = "PRICE : $11000";
            Speed.rectTransform.localScale = new Vector3(0.45f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.4f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.5f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            // Ownership is read from a per-entry key; 1 shows Play, any other value, including the
            // missing-key default 0, shows Buy.
            if (PlayerPrefs.GetInt("ATAK - 120", 0) == 1)
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                play.SetActive(false);
                buy.SetActive(true);
            }


        }
        else if (i == 2)
        {
            JetName.text = "MI 17";
            jetPrice.text = "PRICE : $45000";
            Speed.rectTransform.localScale = new Vector3(0.3f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.6f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.8f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            if (PlayerPrefs.GetInt("mi17", 0) == 1)
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                play.SetActive(false);
                buy.SetActive(true);
            }
        }
        else if (i == 3)
        {
            JetName.text = "APPACHE";
            jetPrice.text = "PRICE : $80000";
            Speed.rectTransform.localScale = new Vector3(0.6f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.8f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.8f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            
            if (PlayerPrefs.GetInt("appache", 0) == 1)
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                play.SetActive(false);
                buy.SetActive(true);
            }


        }
        else if (i == 4)
        {
            JetName.text = "MI 28 HAVOC";
            jetPrice.text = "PRICE : $115000";
            Speed.rectTransform.localScale = new Vector3(0.9f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.9f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(1.0f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            if (PlayerPrefs.GetInt("havoc", 0) == 1)
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                play.SetActive(false);
                buy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each index has its own price and ownership key, and the check is cash &gt;= price, so exact
    /// funds are enough; e.g. 11000 cash buys index 1 and leaves 0.
    /// </summary>
    public void Buy()
    {
        if (i == 1)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 11000)
            {
                PlayerPrefs.SetInt("ATAK - 120", 1);
                transaction(11000);
                // helicheker runs after the flag is set, so the Buy button is swapped for Play
                // straight away.
                helicheker();
                // Each purchase also adds four boosts to the stored count; a missing "boosts" key
                // reads as 0, giving 4.
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                // When cash is short, nothing is charged and the purchase bundle panel replaces
                // the top bar.
                ShowPurchaseBundle();
            }
        }
        else if (i == 2)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 45000)
            {
                PlayerPrefs.SetInt("mi17", 1);
                transaction(45000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 3)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 80000)
            {
                PlayerPrefs.SetInt("appache", 1);
                transaction(80000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }

            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 4)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 115000)
            {
                PlayerPrefs.SetInt("havoc", 1);
                transaction(115000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 5)
        {
            // Indexes 5 to 10 follow the same pattern with their own prices and keys, and are
            // reachable only when helis has more than five entries.
            if (PlayerPrefs.GetInt("cash", 0) >= 24000)
            {
                PlayerPrefs.SetInt("f35", 1);
                transaction(24000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 6)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 42000)
            {
                PlayerPrefs.SetInt("f22", 1);
                transaction(42000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 7)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 65000)
            {
                PlayerPrefs.SetInt("mig21", 1);
                transaction(65000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 8)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 88000)
            {
                PlayerPrefs.SetInt("mig25", 1);
                transaction(88000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 9)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 105000)
            {
                PlayerPrefs.SetInt("mig29", 1);
                transaction(105000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
        else if (i == 10)
        {
            if (PlayerPrefs.GetInt("cash", 0) >= 125000)
            {
                PlayerPrefs.SetInt("su35", 1);
                transaction(125000);
                helicheker();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }
            else
            {
                ShowPurchaseBundle();
            }
        }
    }

    /// <summary>
    /// Subtracts amount from the saved cash and refreshes the label without a "$" prefix; every
    /// caller checks the balance first.
    /// </summary>
    private void transaction(int amount)
    {
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - amount);
        dollartext.text = PlayerPrefs.GetInt("cash", 0).ToString();
    }

    /// <summary>
    /// Ends a switch begun by next or previous: resets the plate animation flag and accepts input
    /// again.
    /// </summary>
    void disboolin()
    {
        plate.SetBool("start", false);
        chk = false;
    }

    /// <summary>
    /// The top bar and the bundle panel are toggled as a pair, so only one of them is visible.
    /// </summary>
    public void ShowPurchaseBundle()
    {
        TopBar.SetActive(false);
        PurchaseBundle.SetActive(true);
    }

    public void ClosePurchaseBundle()
    {
        TopBar.SetActive(true);
        PurchaseBundle.SetActive(false);
    }

    public void Play()
    {

        // The click volume comes from the saved "sound" preference; the selected index needs no
        // saving here because each switch already stores "helinum".
        AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

        Application.LoadLevel("MissionsNew");

        print("storesce" + PlayerPrefs.GetInt("helinum"));
    }

    public void back()
    {
        AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Application.LoadLevel("NightMenuScene");

    }
}
