/*
 * Switches the shop between its items and upgrades panels and shows upgrade prices that scale with
 * the player's levels. OnEnable skips the scene "My". On its first run it copies the ShopProducts
 * upgrades into upgradesTemp, and then it recomputes every price. PlayerProfile.UpdateLevels calls
 * OnEnable again by message, so the prices follow level changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopLockManager : MonoBehaviour
{
    public PlayerWeapons pw;
    public Image shopBG;
    public GameObject items;
    public GameObject upgrades;
    public Sprite itemsSprite;
    public Sprite upgradesSprite;

    public Text[]    upgradesPrice;
    Product[] upgradesTemp;
    

    ShopProducts sp;

    public GameObject BundleObj,BundleBtn;

    public static ShopLockManager instance;
    void Start()
    {
        instance = this;
		
		// Looks the component up through the main camera only if the inspector left it unset.
		if(pw == null && !Application.loadedLevelName.Equals("My"))
		{
		       	pw = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
        }
    }
    void OnEnable()
    {
		if(!Application.loadedLevelName.Equals("My"))
		{
        sp = GetComponent<ShopProducts>();
        //upgrades price             
        if (upgradesTemp == null)
        {
            // Base prices are kept apart because UpdatePrices overwrites sp.upgrades, and
            // multiplying the overwritten price each time would compound it.
            upgradesTemp = new Product[sp.upgrades.Length];

            for (int i = 0; i < sp.upgrades.Length; i++)
            {
                upgradesTemp[i] = new Product();               
                Product.CopyProduct(upgradesTemp[i], sp.upgrades[i]);
            }
        } 

        UpdatePrices();
		}
    }

    public void  itemsSwitch()
    {
        items.SetActive(true);
        upgrades.SetActive(false);
        shopBG.sprite = itemsSprite;
    }
    public void upgradesSwitch()
    {
        items.SetActive(false);
        upgrades.SetActive(true);
        shopBG.sprite = upgradesSprite;
    }

    public void BundleSwitch(bool show)
    {
        BundleObj.SetActive(show);
        BundleBtn.SetActive(!show);
    }

    public void UpdatePrices()
    {
        for (int i = 0; i < sp.upgrades.Length; i++)
        {
            if (i == 0)
            {

                if (PlayerProfile.instance.knifeDamageLevel < sp.maxLevels)
                {
                    // Price is base times level: a base of 100 at level 2 gives 200, and level 0
                    // gives 0.
                    sp.upgrades[i].productPrice = upgradesTemp[i].productPrice * PlayerProfile.instance.knifeDamageLevel;                  
                    upgradesPrice[i].text = string.Empty + sp.upgrades[i].productPrice;                    
                }
                else
                {                    
                    // The stored price is left unchanged; only the label changes.
                    upgradesPrice[i].text = "Max Levels";                    
                }
            }
            else
            { 
                // Upgrade i reads magazineLevels[i-1]. By PlayerProfile.UpdateLevels that is 1 for
                // sniper, 2 for mp5, 3 for m4 and 4 for ak47, so upgradesPrice needs at least as
                // many entries as sp.upgrades.
                if (PlayerProfile.instance.magazineLevels[i-1] < sp.maxLevels)
                {
                    sp.upgrades[i].productPrice = upgradesTemp[i].productPrice * PlayerProfile.instance.magazineLevels[i-1];

                    upgradesPrice[i].text = string.Empty + sp.upgrades[i].productPrice;

                }
                else
                {                   
                    upgradesPrice[i].text = "Max Levels";                    
                }
            }
        } 
    }
}
