/*
 * Moves a Rigidbody forward while the on-screen FootButton is held, and turns it each frame to
 * face the camera's heading. Start sets a strong global gravity and caches the main camera and the
 * body. Update reads FootButton.ins, so that singleton must already exist.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class CharacterMove : MonoBehaviour
{
    public Camera view_Camera;
    public bool forward;
    public float walk_speed = 0.1f;
    Rigidbody rb;
    public Vector3 self_side;

    float speed_level(int level)
    {
        switch (level)
        {
            case 1:
                return 0.3f;  // walk
            case 2:
                return 1.0f;  // run
        }
        return 0;
    }

    void Start()
    {
        view_Camera = Camera.main;
        forward = false;
        self_side = transform.forward;

        rb = GetComponent<Rigidbody>();
        Physics.gravity = new Vector3(0, -98.0f, 0);
    }

    void Update()
    {
        float speed = 0.0f;
        if (FootButton.ins.pressed) forward = true;
        else forward = false;

        if (forward)
        {
            speed = walk_speed;
        }

        Vector3 local_move = new Vector3(0, 0, 0);
        if (forward)
            local_move += transform.forward;
        // Only the camera's y Euler angle is used, so tilting the phone never pitches or rolls the
        // body.
        rb.rotation = Quaternion.AngleAxis(view_Camera.transform.rotation.eulerAngles.y, Vector3.up);
        self_side = transform.forward;
        // The step is per frame and is not scaled by time: with walk_speed at 0.1, the body moves
        // 0.1 units along its forward axis each frame.
        rb.MovePosition(rb.position + local_move * speed);
    }
}
