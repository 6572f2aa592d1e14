/*
 * First rules page. It sizes itself to its parent and starts above its placed position by its own
 * height plus 200 units. A click slides both this page and the StartButton sideways by one page
 * width over 30 frames, using their MoveUI components.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class HowToPlay1 : MonoBehaviour, IPointerClickHandler {
    private RectTransform rt;
    public StartButton startButton;
    // Start is called before the first frame update
    void Start() {
        rt = GetComponent<RectTransform>();
        RectTransform parentrt = transform.parent.GetComponent<RectTransform>();
        rt.sizeDelta = parentrt.sizeDelta;
        // For example, a parent 1000 units tall puts this page 1200 units above where it was laid
        // out.
        rt.position = new Vector3(rt.position.x, rt.position.y + rt.sizeDelta.y + 200.0f, rt.position.z);
    }

    // Update is called once per frame
    void Update() {

    }

    public void OnPointerClick(PointerEventData pointerEventData) {
        Debug.Log("how to play 1 click");
        MoveUI mv = GetComponent<MoveUI>();
        mv.Reactive(new Vector2(rt.sizeDelta.x, 0), 30.0f);
        MoveUI smv = startButton.GetComponent<MoveUI>();
        smv.Reactive(new Vector2(rt.sizeDelta.x, 0), 30.0f);
    }
}
