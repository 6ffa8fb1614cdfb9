/*
 * Tracks the objective of the current level. Start shows the mission's start instruction and runs
 * the coroutine named "Mission_" plus levelCounter, so each level picks its goal through that
 * field. Some missions poll every 0.1 seconds until every entry in Enemies is destroyed or the
 * bombs run out. They then either call MissionComplete or enable the level-end object and this
 * object's capsule collider. With trigger set, the Player entering that collider completes the
 * mission, or on the final level starts the end scene. MissionComplete acts only once, guarded by
 * complete.
 */
using UnityEngine;
using System.Collections;

public class MissionCompletionHandler : MonoBehaviour
{

    public Instruction missionCompleteInst;
    public Instruction missionStartInst;
    public int levelCounter = 1;
    public GameObject[] Enemies;
    public GameObject levelEnd;
    public bool trigger;
    [HideInInspector]
    public bool complete;
    public static MissionCompletionHandler instance;
    int level1Index = 2;
    /// <summary>
    /// levelCounter is compared with this in OnTriggerEnter.
    /// </summary>
    int level8count = 9; // last level count with tutorial
    void Awake() { instance = this; }

    // Use this for initialization
    void Start()
    {
        // The start instruction is skipped when its ID is empty, or when the loaded scene's build
        // index equals level1Index (2).
        if (missionStartInst.instructionID != string.Empty && Application.loadedLevel != level1Index)
            GHQCommunication.instance.transform.parent.SendMessageUpwards("ShowInstruction", missionStartInst.instructionID);
        // The coroutine is started by name, so a levelCounter of 4 runs Mission_4.
        StartCoroutine("Mission_" + levelCounter);
    }

    public IEnumerator Mission_1()
    {
        bool keepRunning = true;
        while(keepRunning) {
            int count = 0;
            // A destroyed GameObject tests false, so count is the number of survivors. An empty
            // array gives 0 and completes the mission on the first check.
            foreach(GameObject go in Enemies) {
                if(go) {
                    count++;
                }
            }
            if (count <=0 ) {
                keepRunning=false;
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        MissionComplete();
    }
    public IEnumerator Mission_2() {
        yield return new WaitForSeconds(0.1f);
    }
    public IEnumerator Mission_3() {
        yield return new WaitForSeconds(.1f);
    }
    public IEnumerator Mission_4()
    {
        // DontRequireReceiver lets the messages pass silently if nothing handles ShowInstruction.
        GHQCommunication.instance.transform.parent.SendMessageUpwards("ShowInstruction", "what_to_do", SendMessageOptions.DontRequireReceiver);
        GHQCommunication.instance.transform.parent.SendMessageUpwards("ShowInstruction", "explosive_material", SendMessageOptions.DontRequireReceiver);
        bool keepRunning = true;
        while (keepRunning)
        {
            int count = 0;
            foreach (GameObject go in Enemies)
            {
                if (go)
                {
                    count++;
                }
            }
            if (count <= 0)
            {
                keepRunning = false;
            }
            // There is no break here, unlike Mission_1, so one more 0.1-second wait passes before
            // the level end appears.
            yield return new WaitForSeconds(0.1f);
        }
        levelEnd.SetActive(true);

        // Enabling the collider lets OnTriggerEnter fire. The mission still only finishes if
        // trigger is set.
        GetComponent<CapsuleCollider>().enabled = true;
        
    }

    public IEnumerator Mission_5()
    {
        bool  keepRunning = true;
        while (keepRunning)
        {
            // Finishes once the inventory's bomb count reaches zero or below.
            if (InventoryCommando.instance.bombs <= 0)
            {
                keepRunning = false;
            }
            yield return new WaitForSeconds(0.1f);
        }
        levelEnd.SetActive(true);

        GetComponent<CapsuleCollider>().enabled = true;
        GHQCommunication.instance.transform.parent.SendMessageUpwards("ShowInstruction", "all_bombs_planted", SendMessageOptions.DontRequireReceiver);

    }

    public IEnumerator Mission_6()
    {
        // Enemies is replaced by the objects tagged "cub" that exist when this coroutine starts.
        // Objects tagged later are not counted.
        Enemies = GameObject.FindGameObjectsWithTag("cub");
        bool keepRunning = true;
        while(keepRunning) {
            int count = 0;
            foreach(GameObject go in Enemies) {
                if(go) {
                    count++;
                }
            }
            if (count <=0 ) {
                keepRunning=false;
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        MissionComplete();
    }
    public IEnumerator Mission_7()
    {
        yield return new WaitForSeconds(0.1f);
    }
    public IEnumerator Mission_8() {
        yield return new WaitForSeconds(0.1f);

    }

    public IEnumerator Mission_9() {
        yield return new WaitForSeconds(.1f);
    }
    public void MissionComplete()
    {
        // Guards against repeat calls from both the coroutines and the trigger, so the instruction
        // and status change happen once.
        if (complete)
            return;
        GHQCommunication.instance.transform.parent.SendMessageUpwards("ShowInstruction", missionCompleteInst.instructionID, SendMessageOptions.DontRequireReceiver);
        LevelControl.instance.GameStatusChange(GameStatus.Clear);
        // The level is locked and complete is set after the Clear status is reported.
        LevelControl.instance.locked = true;
        complete = true;
    }

    void Mission8Complete() {

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && trigger)
        {
            // When levelCounter equals level8count (9), the end scene starts instead of the normal
            // completion.
            if (levelCounter != level8count)
            {
                MissionComplete();
            }
            else
            {
                GameEndSceneManager.instance.StartEndScene();
            }
        }
    }
}
