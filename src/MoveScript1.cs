/*
 * Moves the transform straight from input axes at a speed that builds up while any of W, S, A or D
 * is held and falls back when none is, and turns off TopMove's MoveScript1 once
 * CircleRingPrototype1's health reaches zero.
 */
using UnityEngine;

public class MoveScript1 : MonoBehaviour
{
    public float MovementSpeed;
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        MovementSpeed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        print(MovementSpeed);
        var checkHealth = GameObject.Find("CircleRingPrototype1").GetComponent<SpinScript>().SpinHealth;

        if (Input.GetKey("w") || Input.GetKey("s") || Input.GetKey("a") || Input.GetKey("d"))
        {
            // The ramp is per frame, not per second: from 0 it takes 167 frames to hit the cap of
            // 50, and with no key held it drops 1 per frame, so 50 frames to halt.
            MovementSpeed += 0.3f;
        }
        else if (!Input.GetKey("w") || !Input.GetKey("s") || !Input.GetKey("a") || !Input.GetKey("d"))
        {
            MovementSpeed--;
        }

        if (MovementSpeed >= 50)
        {
            MovementSpeed = 50;
        }
        if (MovementSpeed <= 0)
        {
            MovementSpeed = 0;
        }

        if (checkHealth <= 0)
        {
            GameObject.Find("TopMove").GetComponent<MoveScript1>().enabled = false;
        }





        // Translate scales by deltaTime, so at the cap a full axis moves 50 units per second.
        Vector2 MovementY = Input.GetAxis("Player2Vertical") * transform.up * Time.deltaTime * MovementSpeed;
        Vector2 MovementX = Input.GetAxis("Player2Horizontal") * transform.right * Time.deltaTime * MovementSpeed;

        transform.Translate(MovementY, Space.World);
        transform.Translate(MovementX, Space.World);
    }
}
