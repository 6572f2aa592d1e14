/*
 * Slides a RectTransform by a fixed step in each Update until a frame counter runs out. Start sets
 * a full-screen default distance. Reactive replaces the distance and frame count and recomputes
 * the step, while Move only restarts with whatever step and counter remain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MoveUI : MonoBehaviour {
    public float frame = 80.0f;
    public Vector2 distance;    //移動幅
    Vector2 speed;      //移動速度
    public bool startMove;

    // Start is called before the first frame update
    void Start() {
        distance.x = Screen.width;
        distance.y = Screen.height;
        speed = new Vector2(distance.x / frame, distance.y / frame);
    }

    // Update is called once per frame
    void Update() {
        if (startMove) {
            RectTransform rt = GetComponent<RectTransform>();
            rt.Translate(speed.x, speed.y, 0f);
            // The counter is in rendered frames: Reactive with (0, -1200) and 50 frames moves the
            // panel 24 units down per frame and stops after the 50th.
            frame--;
            if(frame <= 0) {
                startMove = false;
            }
        }
    }

    public void Move() {
        Debug.Log("Move");
        startMove = true;
    }

    public void Reactive(Vector2 dis, float frm) {
        distance = dis;
        frame = frm;
        startMove = true;
        speed = new Vector2(distance.x / frame, distance.y / frame);
    }
}
