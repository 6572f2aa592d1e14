/*
 * When a Player collider enters this trigger, it sets the Animator's Next flag and reports a bad
 * ending to GameSystem.
 */
using UnityEngine;

public class CeilTrigger : MonoBehaviour
{

    private void OnTriggerEnter(Collider other) {
        Player p = other.GetComponent<Player>();
        if(p != null) {
            GetComponent<Animator>().SetBool("Next",true);
            GameSystem.ins.BadEnd();
        }
    }
}
