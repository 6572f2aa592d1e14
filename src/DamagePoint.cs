/*
 * Hazard trigger that reports a bad ending to GameSystem when a Player collider enters it.
 */
using UnityEngine;

public class DamagePoint : MonoBehaviour {


    private void OnTriggerEnter(Collider other) {
        Player p = other.gameObject.GetComponent<Player>();
        if(p != null) {
            GameSystem.ins.BadEnd();
        }
    }
}
