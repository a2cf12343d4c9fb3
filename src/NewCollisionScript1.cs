/*
 * On each trigger entry, takes the product of the first top's published X and Y velocity off the
 * second top's spin health when the other collider is CircleRingPrototype2 tagged Tops, then
 * clamps that health at zero.
 */
using UnityEngine;

/// <summary>
/// Reduces the second top's health when the first top touches it.
/// </summary>
public class NewCollisionScript1 : MonoBehaviour 
{
    private void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D Collider)
    {
        // These come from NewMoveScript1's last Update: a velocity of (4, 5) removes 20 health,
        // and if either part is 0 the hit removes nothing.
        var movementSpeedX = GameObject.Find("TopMove").GetComponent<NewMoveScript1>().MovementSpeedX;
        var movementSpeedY = GameObject.Find("TopMove").GetComponent<NewMoveScript1>().MovementSpeedY;
        var checkHealth = GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth;
        var topRigidbody2D = GameObject.Find("CircleRingPrototype1").GetComponent<Rigidbody2D>();

        //----------------------------------------//

        if (Collider.gameObject.tag == "Tops" && Collider.gameObject.name == "CircleRingPrototype2")
        {
            print("Collided at last");
            // With speeds of 3 and -2, the product is -6, which raises health.
            GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth -= movementSpeedX * movementSpeedY;
        }

        // The clamp runs on every trigger entry, whatever was hit.
        if (GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth <= 0)
        {
            GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth = 0;
        }

        //----------------------------------------//

        if (Collider.gameObject.tag == "Walls")
        {

        }
    }
}
