/*
 * On-screen hold button shared through a static instance. Both pressed and the attached
 * AudioSource are on between pointer down and pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FootButton : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{
    public static FootButton ins;

    public bool pressed;

    public void OnPointerDown(PointerEventData eventData) {
        pressed = true;
        GetComponent<AudioSource>().enabled = true;
    }

    public void OnPointerUp(PointerEventData eventData) {
        pressed = false;
        GetComponent<AudioSource>().enabled = false;
    }

    private void Awake() {
        if(ins == null) {
            ins = this;
            pressed = false;
        } else {
            // A later copy destroys its whole GameObject, so the first instance's pressed flag is
            // the one that CharacterMove reads.
            Destroy(gameObject);
        }
    }
}
