/*
 * Serializable snapshot of one weapon slot that copies its state between PlayerPrefs and the
 * WeaponBehavior at weaponOrder[weaponIndex] on the main camera's CameraKick weapon object.
 * Construction loads from that live weapon. StoreFromPrefs reads saved keys, or falls back to the
 * live weapon when none exist. StoreIntoPrefs and StoreIntoPlayer write the values back out.
 */
using UnityEngine;
[System.Serializable]
public class Weapon
{
    /// <summary>
    /// Ownership is kept as an int so it fits PlayerPrefs.SetInt; StoreIntoPlayer treats only 1 as
    /// true.
    /// </summary>
    public int haveWeapon; //int bool
    public int weaponIndex;
    public int ammo;
    public int bulletsLeft;
    public int bulletsPerClip;
    public int bulletsToReload;
    public float damage;
 public Weapon(int wpIndex, PlayerWeapons pw)
    {
       
        weaponIndex = wpIndex;
        StoreFromPlayer(Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>());
    }

    
    /// <summary>
    /// Keys append the index to a fixed prefix, e.g. index 3 gives "ammo3", so each slot's six
    /// values stay apart.
    /// </summary>
    public string haveWeaponString { get { return "haveWeapon" + weaponIndex; } }
    public string ammoString { get { return "ammo" + weaponIndex; } }
    public string bulletsLeftString { get { return "bulletsLeft" + weaponIndex; } }
    public string bulletsPerClipString { get { return "bulletsPerClip" + weaponIndex; } }
    public string bulletsToReloadString { get { return "bulletsToReload" + weaponIndex; } }
    public string damageString { get { return "damage" + weaponIndex; } }

    //Store into PlayerPrefs
    public void StoreIntoPrefs()
    {
        PlayerPrefs.SetInt(haveWeaponString, haveWeapon);
        PlayerPrefs.SetInt(ammoString, ammo);
        PlayerPrefs.SetInt(bulletsLeftString, bulletsLeft);
        PlayerPrefs.SetInt(bulletsPerClipString, bulletsPerClip);
        PlayerPrefs.SetInt(bulletsToReloadString, bulletsToReload);
        PlayerPrefs.SetFloat(damageString, damage);
    }

    //Store From PlayerPrefs
    public void StoreFromPrefs()
    {
        // Only the haveWeapon key is tested; if any other key is missing, its getter returns the
        // default (0 or 0f).
        if (PlayerPrefs.HasKey(haveWeaponString))
        {
            haveWeapon = PlayerPrefs.GetInt(haveWeaponString);
            ammo = PlayerPrefs.GetInt(ammoString);
            bulletsLeft = PlayerPrefs.GetInt(bulletsLeftString);
            bulletsPerClip = PlayerPrefs.GetInt(bulletsPerClipString);
            bulletsToReload = PlayerPrefs.GetInt(bulletsToReloadString);
            damage = PlayerPrefs.GetFloat(damageString);
        }
        else //Get from Player directly
        {


            StoreFromPlayer(Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>());
        }
    }

    //Store from the Player's weapon data
    public void StoreFromPlayer(PlayerWeapons pw)
    {
        // weaponIndex must be a valid position in weaponOrder, and that entry needs a
        // WeaponBehavior component.
        WeaponBehavior wp = pw.weaponOrder[weaponIndex].GetComponent<WeaponBehavior>();
        haveWeapon = (wp.haveWeapon) ? 1 : 0;
        ammo = wp.ammo;
        bulletsLeft = wp.bulletsLeft;
        bulletsPerClip = wp.bulletsPerClip;
        bulletsToReload = wp.bulletsToReload;
        damage = wp.damage;
    }

    //Store into the Player's weapon data
    public void StoreIntoPlayer(PlayerWeapons pw)
    {
        WeaponBehavior wp = pw.weaponOrder[weaponIndex].GetComponent<WeaponBehavior>();
        wp.haveWeapon = (haveWeapon == 1);
        wp.ammo = ammo;
        wp.bulletsLeft = bulletsLeft;
        wp.bulletsPerClip = bulletsPerClip;
        wp.bulletsToReload = bulletsToReload;
        wp.damage = damage;
    }
}
