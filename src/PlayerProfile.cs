using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps health, barrel ammo, weapon stats and the derived upgrade levels, and copies them between
/// PlayerPrefs, the live player and the shop. In the "My" scene no weapon or player references are
/// built, so every method that uses them does nothing there.
/// </summary>
public class PlayerProfile : MonoBehaviour
{
    //variables and references
    [HideInInspector]
    public int[] magazineLevels;//updated here including knife levels

    /// <summary>
    /// Awake falls back to 5 when nothing is stored, but UpdateFromPrefs falls back to 1000 and
    /// clamps stored values to 5..1000000.
    /// </summary>
    [HideInInspector]
    public float healthHitpoints;//updated here
    [HideInInspector]
    public float barrelBullets;//updated here
    /// <summary>
    /// Stored as an int, 1 for true and 0 for false.
    /// </summary>
    bool BarrelBulletsStatus;//updated here
    [HideInInspector]
    public int knifeDamageLevel;//updated here

    [HideInInspector]
    public bool BarrelBulletsStatusProp {
        get {
            return BarrelBulletsStatus;
        }
        set {
            BarrelBulletsStatus = value;
        }
    }

    public Weapon knife;
    public Weapon sniper;
    public Weapon m4;
    public Weapon mp5;
    public Weapon ak47;

    PlayerWeapons pw;
    FPSPlayer fpsPlayer;

    //Storage strings
    string healthHitpointsString = "PlayerHealth";
    string barrelBulletsString = "BarrelBullets";
    string BarrelBulletsStatusString = "BarrelBulletsStatus";
    /// <summary>
    /// Build index of the scene where health is raised to at least 1000 on load.
    /// </summary>
    int level1index = 2;

    //ref to the instance
    public static PlayerProfile instance;
    //building profile(getting references and pulling from storage if any exists
    void Awake()
    {
        // Set before anything else so other scripts can reach the profile during their own Start.
        instance = this;

        //MagazineLevels
        magazineLevels = new int[4];

        //Awake is getting the health hitpoints from storage
        if (PlayerPrefs.HasKey(healthHitpointsString))
        {
            healthHitpoints = PlayerPrefs.GetFloat(healthHitpointsString);
        }
        else
        {
            healthHitpoints = 5;
        }

        //Awake is getting the Barrelhitpoints from storage
        if (PlayerPrefs.HasKey(barrelBulletsString))
        {
            barrelBullets = PlayerPrefs.GetFloat(barrelBulletsString);
        }
        else
        {
            barrelBullets = 0;
        }

        //Awake is getting the BarrelBulletsStatus from storage
        if (PlayerPrefs.HasKey(BarrelBulletsStatusString))
        {
            BarrelBulletsStatus = (PlayerPrefs.GetInt(BarrelBulletsStatusString) == 1 ? true : false);
        }
        else
        {
            BarrelBulletsStatus = false;
        }

        // knifeDamageLevel not stored, so reset

        knifeDamageLevel = 0;

        // Only scenes other than "My" have the camera weapon object and the "Player" tag that
        // these lookups need.
        if (!Application.loadedLevelName.Equals("My"))
        {
            pw = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
            fpsPlayer = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();

            //Setting references to the current weapons
            knife = new Weapon(1, pw);//1 is key for knife
            mp5 = new Weapon(4, pw);//4 is key for mp5
            ak47 = new Weapon(5, pw);//5 is key for ak47
            m4 = new Weapon(6, pw);//6 is key for m4
            sniper = new Weapon(7, pw);//7 is key for sniper

            // Levels are derived from the weapons' current stats, so this runs after the weapons
            // exist.
            UpdateLevels();
        }
    }

    void Start()
    {
        if (!Application.loadedLevelName.Equals("My"))
        {
            //Load-Update Player from profile
            UpdateGamePlay();
            // Runs after UpdateGamePlay so the switch sees weapon ownership loaded from storage.
            StartCoroutine(NextWeapon());
        }
    }

    public void UpdateGamePlay()
    {
        //Updating profile from storage
        UpdateFromPrefs();

        // Must follow UpdateFromPrefs, which would overwrite it, and come before UpdateIntoPlayer
        // so the player receives the raised value.
        if (Application.loadedLevel == level1index && healthHitpoints < 1000)
            healthHitpoints = 1000;

        //Updating player from profile
        UpdateIntoPlayer();
    }

    /// <summary>
    /// <para>Save-Update profile to Storage</para>
    /// </summary>
    public void UpdatePrefs()
    {
        //Updating profile from player
        UpdateFromPlayer();

        //Updating Storage from profile
        UpdateIntoPrefs();
        // Read from the player first, then write to storage, then flush to disk.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Divisors match the bundle increments: sniper clip +10 and the others +30 per level. An mp5
    /// with 90 bullets per clip is level 3. A knife with damage 105 is level 3.
    /// </summary>
    void UpdateLevels()
    {
        //Updating magazine levels from player
        magazineLevels[0] = sniper.bulletsPerClip / 10;
        // Index order is sniper, mp5, m4, ak47, which ShopLockManager reads as upgrade slots 1 to
        // 4.
        magazineLevels[1] = mp5.bulletsPerClip / 30;
        magazineLevels[2] = m4.bulletsPerClip / 30;
        magazineLevels[3] = ak47.bulletsPerClip / 30;

        //Updating Knife Damage Level from player
        knifeDamageLevel = Mathf.FloorToInt(knife.damage / 35);

        //Updating Shop Levels and Prices
        if (ShopLockManager.instance)
        {
            // Calls OnEnable so the shop rebuilds its prices from the new levels. Nothing is sent
            // if the shop is not present yet.
            ShopLockManager.instance.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// <para>Update Profile from Storage</para>
    /// </summary>
    public void UpdateFromPrefs()
    {
        if (!Application.loadedLevelName.Equals("My"))
        {
            //Updating Weapons from storage
            knife.StoreFromPrefs();
            mp5.StoreFromPrefs();
            ak47.StoreFromPrefs();
            m4.StoreFromPrefs();
            sniper.StoreFromPrefs();

            //Update player health from storage
            if (PlayerPrefs.HasKey(healthHitpointsString))
            {
                healthHitpoints = Mathf.Clamp(PlayerPrefs.GetFloat(healthHitpointsString), 5, 1000000);
            }
            else
            {
                healthHitpoints = 1000;
            }

            //Updating BarrelBulletsStatus from storage
            if (PlayerPrefs.HasKey(BarrelBulletsStatusString))
            {
                BarrelBulletsStatus = (PlayerPrefs.GetInt(BarrelBulletsStatusString) == 1 ? true : false);
            }
            else
            {
                BarrelBulletsStatus = false;
            }

            //Updating Barrel Bullets from storage
            if (PlayerPrefs.HasKey(barrelBulletsString))
            {
                barrelBullets = PlayerPrefs.GetFloat(barrelBulletsString);
            }
            else
            {
                barrelBullets = 0;
            }

            // KnifeDamageLevel not stored, recalculation
            UpdateLevels();
        }
    }

    public void UpdateIntoPrefs()
    {
        // update Storage
        if (!Application.loadedLevelName.Equals("My"))
        {
            // update weapon data
            knife.StoreIntoPrefs();
            mp5.StoreIntoPrefs();
            ak47.StoreIntoPrefs();
            m4.StoreIntoPrefs();
            sniper.StoreIntoPrefs();

            PlayerPrefs.SetFloat(healthHitpointsString, healthHitpoints);
            PlayerPrefs.SetFloat(barrelBulletsString, barrelBullets);
            PlayerPrefs.SetInt(BarrelBulletsStatusString, (BarrelBulletsStatus ? 1 : 0));
        }
    }

    /// <summary>
    /// <para>Update Profile from Player</para>
    /// </summary>
    public void UpdateFromPlayer()
    {
        if (!Application.loadedLevelName.Equals("My"))
        {
            //Updating Weapons from Player Weapons(pw)
            knife.StoreFromPlayer(pw);
            mp5.StoreFromPlayer(pw);
            ak47.StoreFromPlayer(pw);
            m4.StoreFromPlayer(pw);
            sniper.StoreFromPlayer(pw);

            //Updating Player health
            healthHitpoints = fpsPlayer.hitPoints;

            //Updating Levels
            UpdateLevels();
        }
    }

    public void UpdateIntoPlayer()
    {
        if (!Application.loadedLevelName.Equals("My"))
        {
            //Updating PlayerWeapons by player profile

            knife.StoreIntoPlayer(pw);
            mp5.StoreIntoPlayer(pw);
            ak47.StoreIntoPlayer(pw);
            m4.StoreIntoPlayer(pw);
            sniper.StoreIntoPlayer(pw);
            fpsPlayer.hitPoints = healthHitpoints;
        }
    }

    public void BundlePurchased()
    {
        if (!Application.loadedLevelName.Equals("My"))
        {
            // Each increment raises that weapon's level by exactly one under the divisors in
            // UpdateLevels.
            knife.damage += 35;
            sniper.bulletsToReload += 10;
            sniper.bulletsPerClip += 10;
            mp5.bulletsToReload += 30;
            mp5.bulletsPerClip += 30;
            ak47.bulletsToReload += 30;
            ak47.bulletsPerClip += 30;
            m4.bulletsToReload += 30;
            m4.bulletsPerClip += 30;
            healthHitpoints += 3000;
            // Runs after the clip increase, so it adds two clips of the new size. For example, 20
            // per clip gives 40 more bullets.
            sniper.bulletsLeft += sniper.bulletsPerClip * 2;

            //Update player from profile
            UpdateIntoPlayer();
            // The player gets the new stats first, then they are written to storage.
            UpdateIntoPrefs();
            PlayerPrefs.SetInt("RemoveAds", 1);
            // Levels are recomputed before the prices that depend on them.
            UpdateLevels();
            ShopLockManager.instance.UpdatePrices();
        }
    }

    /// <summary>
    /// Selects the next owned weapon after the current one, wrapping to the start. It waits 0.2 s
    /// after each slot checked without a match; a match is selected at once.
    /// </summary>
    public IEnumerator NextWeapon()
    {
        if (pw.currentWeapon < pw.weaponOrder.Length - 1)
        {
            for (int i = pw.currentWeapon; i < pw.weaponOrder.Length; i++)
            {
                if (pw.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon && (i != pw.currentWeapon) || pw.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon && (i != pw.currentWeapon && (i != pw.backupWeapon)))
                {
                    StartCoroutine(pw.SelectWeapon(i, true));
                    break;
                }
                // When the forward scan reaches the last slot, it retries from slot 0. The retry
                // leaves out the last slot.
                if (i == pw.weaponOrder.Length - 1)
                {
                    for (int j = 0; j < (pw.weaponOrder.Length - 1); j++)
                    {
                        if (pw.weaponOrder[j].GetComponent<WeaponBehavior>().haveWeapon && (j != pw.currentWeapon) || pw.weaponOrder[j].GetComponent<WeaponBehavior>().haveWeapon && (j != pw.currentWeapon && (j != pw.backupWeapon)))
                        {
                            StartCoroutine(pw.SelectWeapon(j, true));
                            break;
                        }
                    }
                }
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            // If the current weapon is the last slot, only slots 0 to Length-2 are searched.
            for (int i = 0; i < (pw.weaponOrder.Length - 1); i++)
            {
                if (pw.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon && (i != pw.currentWeapon) || pw.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon && (i != pw.currentWeapon && (i != pw.backupWeapon)))
                {
                    StartCoroutine(pw.SelectWeapon(i, true));
                    break;
                }
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
