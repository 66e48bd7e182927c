/*
 * Carries the player between two fixed heights. startThangMay freezes the player and the action
 * buttons, then a coroutine snaps the player to one stop, waits two seconds, snaps the player to
 * the other stop and waits one more second, after which stopThangMay hands control back.
 */
using UnityEngine;
using System.Collections;

public class ThangMayMap5 : MonoBehaviour {
    public bool koHoatDongNua;
    public bool active;
    public ControlPlayer controlPlayer;
    public float heightUpTM = 4.8f;
    private float yCu;
    public float yDungT = 0.6f;
    public float yDungD = 4.4f;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void startThangMay() {
        active = true;
        controlPlayer.isThangMay = true;
        ControlCreate.Instance.stopActionBtn();
        controlPlayer.checkActionJump = true;
        // Zeroing velocity stops any leftover motion from carrying over while the coroutine sets
        // positions directly.
        controlPlayer.rigidbody.velocity = Vector3.zero;
        StartCoroutine(startThangMayMap5());
    }
    IEnumerator startThangMayMap5() {
        bool isDuoi = false;
        // The 4.0 threshold picks the order: with the defaults, a player at y 1.0 goes to 4.4
        // first, then to 0.6.
        if (ControlCreate.player.transform.position.y < 4.0f) {
            controlPlayer.transform.position = new Vector3(transform.position.x, yDungD, controlPlayer.transform.position.z);
            isDuoi = true;
        } else {
            isDuoi = false;
            controlPlayer.transform.position = new Vector3(transform.position.x, yDungT, controlPlayer.transform.position.z);
        }
        controlPlayer.isEffectBody = true;

        yield return new WaitForSeconds(2f);
        if (isDuoi) {
            controlPlayer.transform.position = new Vector3(transform.position.x, yDungT, controlPlayer.transform.position.z);
        } else {
            controlPlayer.transform.position = new Vector3(transform.position.x, yDungD, controlPlayer.transform.position.z);
        }
        yield return new WaitForSeconds(1f);
        stopThangMay();
    }

    void stopThangMay() {
        ControlCreate.Instance.resumeActionBtn();
        // Set once the ride finishes; this class never resets it.
        koHoatDongNua = true;
        controlPlayer.isThangMay = false;
        controlPlayer.boActionBlock();
        active = false;
        // With the reference cleared, another startThangMay call throws unless controlPlayer is
        // assigned again.
        controlPlayer = null;
    }
}
