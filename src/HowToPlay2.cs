/*
 * Second rules page, with the same sizing and starting offset as the first page. A click loads the
 * configured scene, but only after audioSource has stopped playing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class HowToPlay2 : MonoBehaviour, IPointerClickHandler {
    public string scene;
    public AudioSource audioSource;

    private RectTransform rt;
    // Start is called before the first frame update
    void Start() {
        rt = GetComponent<RectTransform>();
        RectTransform parentrt = transform.parent.GetComponent<RectTransform>();
        rt.sizeDelta = parentrt.sizeDelta;
        rt.position = new Vector3(rt.position.x, rt.position.y + rt.sizeDelta.y + 200.0f, rt.position.z);
    }

    // Update is called once per frame
    void Update() {

    }

    public void OnPointerClick(PointerEventData pointerEventData) {
        Debug.Log("how to play 2 click");
        // Clicks made while the rule audio is still playing are dropped, not queued.
        if (!audioSource.isPlaying) {
            SceneManager.LoadScene(scene);
        }
    }
}
