/*
 * Draws the player's health and armour indicators each frame and controls the health recovery
 * panel, which pauses the game. Start finds the FPSPlayer tagged Player if none is assigned, and
 * opens the panel when hit points start below 100. Update picks a health sprite from the hit-point
 * ratio and shows armour only when hit points exceed the maximum. HealthRecoveryDialog pauses or
 * resumes the game through LevelControl's status checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthScript : MonoBehaviour {

	public Sprite[] healthImages;
	public Image currentIndicator;
	public FPSPlayer playerHealthScript;
  public Sprite[] armorImages;
  public Image armor;
  public Text armorText;
  public GameObject HealthRecoveryPanel;
  public static HealthScript instance;

  void Start () {
		instance = this;
		currentIndicator.sprite = healthImages[0];
		playerHealthScript = (playerHealthScript == null) ? GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>() : playerHealthScript;

		if(playerHealthScript.hitPoints < 100) HealthRecoveryDialog(true);
  }

  void Update()
  {
    // Higher health maps to lower indices: full health gives 0, and 0 hit points give Length,
    // which is clamped to the last sprite. That last sprite is kept for 0 or fewer hit points;
    // e.g. with five sprites, 5 of 100 hit points gives 5, clamps to 4, then moves to 3.
    int healthImageIndex = healthImages.Length - (int) ((playerHealthScript.hitPoints/ playerHealthScript.maximumHitPoints) * healthImages.Length);
    healthImageIndex = healthImageIndex < 0 ? 0 : healthImageIndex;
    healthImageIndex = healthImageIndex >= healthImages.Length ? healthImages.Length-1 : healthImageIndex;
    healthImageIndex = (healthImageIndex == healthImages.Length-1) && (playerHealthScript.hitPoints > 0) ? healthImages.Length - 2 : healthImageIndex;
    
    currentIndicator.sprite = healthImages[healthImageIndex];


    if(playerHealthScript.hitPoints > playerHealthScript.maximumHitPoints) {

      armor.gameObject.SetActive(true);
      // The excess over the maximum is expressed as a percentage of it; e.g. 300 with a maximum of
      // 100 gives 200%, which selects sprite ceil(2) - 1 = 1.
      float armorSliderValue = (playerHealthScript.hitPoints - playerHealthScript.maximumHitPoints) / playerHealthScript.maximumHitPoints * 100;
      armor.sprite = armorImages[Mathf.Clamp(Mathf.CeilToInt(armorSliderValue / 100) - 1, 0, armorImages.Length-1)];
      armorText.text = string.Empty + armorSliderValue + "%";
    } else {
      armor.gameObject.SetActive(false);
    }
  }

  public void HealthRecoveryDialog(bool show)
  {
    if(show)
        {
          // The panel opens and time pauses only if the status change is accepted. The slider
          // shows stored health out of 1000, e.g. 250 gives 0.25.
          if(LevelControl.instance.GameStatusChange(GameStatus.defaultStatus)) {
            LevelControl.instance.PauseTimeScaleToggle(true);
            HealthRecoveryPanel.SetActive(true);
            HealthRecoveryPanel.transform.GetChild(0)
                                   .GetChild(0)
                                  .GetComponent<Slider>().value = Mathf.Clamp01(PlayerProfile.instance.healthHitpoints / 1000f);
          }
      }
      else
      {
          if(LevelControl.instance.GameStatusChange(GameStatus.Resume)) {
          HealthRecoveryPanel.SetActive(false);
          LevelControl.instance.PauseTimeScaleToggle(false);
        } else {
          LevelControl.instance.GameStatusChange(GameStatus.defaultStatus);
          LevelControl.instance.GameStatusChange(GameStatus.Resume);
          HealthRecoveryPanel.SetActive(false);
          LevelControl.instance.PauseTimeScaleToggle(false);
        }
      }
  }
}
