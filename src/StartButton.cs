/*
 * Start-screen button that takes its parent's size. On its first click only, it slides the
 * gamerule panel down over 50 frames by this button's height plus 200 units, using MoveUI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StartButton : MonoBehaviour, IPointerClickHandler {
    public Transform gamerule;
    bool clicked;

    private RectTransform rt;
    // Start is called before the first frame update
    void Start() {
        rt = GetComponent<RectTransform>();
        RectTransform parentrt = transform.parent.GetComponent<RectTransform>();
        rt.sizeDelta = parentrt.sizeDelta;
    }

    // Update is called once per frame
    void Update() {
    }

    public void OnPointerClick(PointerEventData pointerEventData) {
        if (!clicked) {
            MoveUI mv = gamerule.GetComponent<MoveUI>();
            Debug.Log("y" + rt.sizeDelta.y);
            // For example, a height of 1000 gives a distance of -1200, which is 24 units per frame
            // over 50 frames.
            mv.Reactive(new Vector2(0, -rt.sizeDelta.y - 200.0f), 50.0f);
            clicked = true;
        }
    }
}
