/*
 * Makes the camera ride on a target transform and turn with the device gyroscope, while drawing
 * orientation and gyro values as on-screen labels. Start turns the gyro on and hides and locks the
 * cursor. Update does nothing until kuro is assigned. After that, each frame sets the rotation
 * from the converted gyro attitude and places the camera one unit above the target's local
 * position.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraMovement : MonoBehaviour
{
    public Transform kuro;

    Quaternion offset;

    protected void OnGUI()
    {
        GUI.skin.label.fontSize = Screen.width / 40;
        GUILayout.Label("Orientation: " + Screen.orientation);
        GUILayout.Label("input.gyro.attitude: " + Input.gyro.attitude );
        GUILayout.Label("iphone width/font: " + Screen.width + " : " + GUI.skin.label.fontSize);
    }

    void GyroModifyCamera(){
        transform.rotation = GyroToUnity(Input.gyro.attitude);
    }

    private static Quaternion GyroToUnity(Quaternion q)
    {
        // Negates the attitude's z and w, then pre-rotates it by 90 degrees about x, so the gyro
        // reading is turned into a rotation in the scene's frame.
        return Quaternion.Euler(90f, 0, 0) * new Quaternion(q.x, q.y, -q.z, -q.w);
    }

    void update_position() {
        float x = kuro.localPosition.x;
        float y = kuro.localPosition.y + 1;
        float z = kuro.localPosition.z;
        transform.position = new Vector3(x, y, z);
    }

    void Start() {
        Input.gyro.enabled = true;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        gameObject.transform.position = new Vector3(0, 0, 0);
    }


    void Update()
    {
        if (kuro != null) {
            GyroModifyCamera();
            update_position();
        }
    }
}
