using UnityEngine;
using UnityEngine.UI;

public class DamageManager : MonoBehaviour {
    //variable for Player HP
    public int HP = 100;
    //Sound played when damage is taken
    public AudioClip[] HitSound;
    public GameObject Effect;
    //The player object, found by tag on start
    public GameObject Target;
    //Handles the health graphic
    public Image Health;

    public GameObject CamHelp;

    private void Start() {
        Target = GameObject.FindGameObjectWithTag("Player");
    }

    //ApplyDamage is called by whatever takes damage. Gets the amount of damage and the object that called it
    public void ApplyDamage(int damage, GameObject killer) {
        //if it is not the player, start attacking back
        if (gameObject != Target && gameObject.GetComponentInChildren<WeaponLauncher>() != null) {
            // Each hit adds another repeating attack every 0.5 s. CancelInvoke stops all of them,
            // so the first stopAttack, 3 s after the earliest pending hit, ends the return fire.
            InvokeRepeating("attack", 0f, 0.5f);
            Invoke("stopAttack", 3f);
        }

        //If the player gets hit, shake the camera
        if (gameObject.tag == "Player") {
            Camera.main.GetComponent<shakerJS>().shake = 1;
        }

        //If health is already 0 or below (dead), return
        if (HP <= 0)
            return;
        //If the array 'HitSound' has sounds in it (not empty), play the sound(s)
        if (HitSound.Length > 0 && PlayerPrefs.GetInt("sound", 1) == 1) {
            AudioSource.PlayClipAtPoint(HitSound[Random.Range(0, HitSound.Length)], transform.position);
        }

        //Apply damage
        HP -= damage;
        //Let the health bar on screen know that damage was applied;
        if (Health) {
            // A 200 HP bar means the default 100 HP shows as half full (100 / 200 = 0.5). Image
            // clamps the fill amount, so negative HP shows as empty.
            Health.fillAmount = HP / 200f;
        }
        //if health drops to 0, the object Dies
        if (HP <= 0) {
            // OnDead runs before Dead, while the object still exists.
            if (gameObject.GetComponent<FlightOnDead>()) {
                gameObject.GetComponent<FlightOnDead>().OnDead(killer);
            }

            Dead();
        }
    }

    private void Dead() {
        //If an effect is assigned, spawn it up
        if (Effect) {
            GameObject Effect1 = Instantiate(Effect, transform.position, transform.rotation) as GameObject;
            // The effect keeps the unit's velocity only when both have a Rigidbody.
            if (GetComponent<Rigidbody>() && Effect1.GetComponent<Rigidbody>()) {
                Effect1.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity;
            }

        }

        if (gameObject.tag == MissionCompleteControllernew.TempEnemyTag)
        {
            MissionCompleteControllernew.Renem--;
        }

        // Cash is matched on the exact object name, including the "(Clone)" suffix that
        // Instantiate adds. At most one branch pays.
        if (gameObject.name == "FighterAI") {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 800);
        } else if (gameObject.name == "Mi24(Clone)" || gameObject.name == "Mi24b" || gameObject.name == "Mi2Ship" || gameObject.name == "Frigate") {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 500);
        } else if (gameObject.name == "turretsmisile" || gameObject.name == "GameObject") {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 100);
        } else if (gameObject.name == "hoverCraft" || gameObject.name == "HoverCraft") {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 250);
        } else if (gameObject.name == "Russian tank") {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + 250);
        }

        //If the player dies, act accordingly
        if (gameObject == Target) {
            LevelControl.instance.GameStatusChange(GameStatus.Failed);
        }
        //Destroy the object this script is attached to
        Destroy(gameObject);
    }

    void attack() {
        gameObject.GetComponentInChildren<WeaponLauncher>().Shoot();
    }

    void stopAttack() {
        CancelInvoke("attack");
    }
}
