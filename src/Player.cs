/*
 * Sets the light's range and a flickering intensity from sine waves of game time.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public Light lightObject;
    public float lightIntensity = 1f;
    public float lightRange = 15f;

    public float onTime = 0.5f;
    public float offTime = 3f;

    private void Update() {
        lightObject.range = lightRange;

        if (Mathf.Sin(Time.time / offTime) > 0) {
            lightObject.intensity = 1.0f;
        }

        // This branch runs after the first one and overrides it. It switches the intensity between
        // 1 and 1 plus lightIntensity about every 0.26 seconds as sin(12t) changes sign.
        if (Mathf.Sin(Time.time / onTime) <= 0) {
            lightObject.intensity = 1.0f + lightIntensity * (Mathf.Sin(Time.time * 12f) > 0 ? 1.0f : 0.0f);
        }
    }
}
