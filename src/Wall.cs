/*
 * When a Player collides with the wall, it spawns a sound prefab at the first contact point and
 * vibrates the handheld, at most once per second.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public GameObject SoundPrefab;

    private float nextTime;

    private void OnCollisionEnter(Collision collision) {
        Player p = collision.gameObject.GetComponent<Player>();
        if(p != null && Time.time > nextTime) {
            Debug.Log("Shake");
            Instantiate(SoundPrefab, collision.contacts[0].point, Quaternion.identity,null);
            Handheld.Vibrate();
            // nextTime starts at 0, so a hit fires as soon as game time is past zero, and later
            // hits wait a full second.
            nextTime = Time.time + 1;
        }
    }
}
