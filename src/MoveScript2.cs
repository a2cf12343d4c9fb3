/*
 * Moves the transform straight from input axes at a speed that builds up while any arrow key is
 * held and falls back when none is, and turns off TopMove2's MoveScript2 once
 * CircleRingPrototype2's health reaches zero.
 */
using UnityEngine;

public class MoveScript2 : MonoBehaviour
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
        var checkHealth = GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth;

        if (Input.GetKey("up") || Input.GetKey("down") || Input.GetKey("left") || Input.GetKey("right"))
        {
            // The ramp is per frame, not per second: from 0 it takes 167 frames to hit the cap of
            // 50, and with no arrow held it drops 1 per frame, so 50 frames to halt.
            MovementSpeed += 0.3f;
        }
        else if (!Input.GetKey("up") || !Input.GetKey("down") || !Input.GetKey("left") || !Input.GetKey("right"))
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
            GameObject.Find("TopMove2").GetComponent<MoveScript2>().enabled = false;
        }




        // Translate scales by deltaTime, so at the cap a full axis moves 50 units per second.
        Vector2 MovementY = Input.GetAxis("Player1Vertical") * transform.up * Time.deltaTime * MovementSpeed;
        Vector2 MovementX = Input.GetAxis("Player1Horizontal") * transform.right * Time.deltaTime * MovementSpeed;

        transform.Translate(MovementY, Space.World);
        transform.Translate(MovementX, Space.World);
    }
}
