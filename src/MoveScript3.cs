/*
 * Pushes the rigidbody with force from the Player2 axes each physics step; full diagonal input
 * gives a force of about 14.1, not 10.
 */
using UnityEngine;

public class MoveScript3 : MonoBehaviour
{
    float MovementSpeed;
    Rigidbody2D RB;

    void Start()
    {
        RB = GetComponent<Rigidbody2D>();
        MovementSpeed = 10;
    }

    void FixedUpdate()
    //moves the new spinner
    {
        float h = Input.GetAxis("Player2Horizontal");
        float v = Input.GetAxis("Player2Vertical");

        Vector2 velocity = new Vector2(h, v);

        RB.AddForce(velocity * MovementSpeed);
    }
}
