/*
 * Goal trigger: when a Player enters, it sets Next on the Door animator and reports a good ending
 * to GameSystem. Start clears passed.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class CheckPoint : MonoBehaviour {

    public Animator Door;

    public bool passed;

    // Start is called before the first frame update
    void Start() {
        passed = false;
    }

    private void OnTriggerEnter(Collider other) {
        Player p = other.GetComponent<Player>();
        if(p != null) {
            Door.SetBool("Next", true);
            GameSystem.ins.GoodEnd();
        }
    }
}
