/*
 * Toggle button that plays or stops a clip and shows a sprite for the current state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RuleSoundButton : MonoBehaviour, IPointerClickHandler {
    public AudioSource audioSource;
    Button button;

    public Sprite playing;
    public Sprite played;

    private void Start() {
        button = GetComponent<Button>();
    }
    private void Update() {
        // When the clip ends on its own, the sprite goes back to played, because the click handler
        // changes the sprite only on clicks.
        if(audioSource.isPlaying == false) {
            button.image.sprite = played;
        }
    }

    public void OnPointerClick(PointerEventData pointerEventData) {
        if (audioSource.isPlaying == true) {
            audioSource.Stop();
            button.image.sprite = played;
        } else {
            audioSource.Play();
            button.image.sprite = playing;
        }
    }
}
