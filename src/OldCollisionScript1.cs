/*
 * Applies hits from the first top using the speed that MoveScript1 keeps on TopMove: striking
 * CircleRingPrototype2 costs it health and knocks it away, striking a wall costs the first top
 * health, and both halve the stored speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OldCollisionScript1 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D Collider)
    {
        // Read once before any halving, so every use below takes the old value: at speed 40 a hit
        // removes 40 health, leaves the speed at 20 and sets the second top's velocity to (40,
        // 40).
        var movementSpeed = GameObject.Find("TopMove").GetComponent<MoveScript1>().MovementSpeed;
        var checkHealth = GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth;

        //----------------------------------------//

        if (Collider.gameObject.tag == "Tops" && Collider.gameObject.name == "CircleRingPrototype2")
        {
            print("Collided at last");
            GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth -= movementSpeed;
            GameObject.Find("TopMove").GetComponent<MoveScript1>().MovementSpeed /= 2;
            StartCoroutine(StopCollision());
            IEnumerator StopCollision()
            {
                GameObject.Find("CircleRingPrototype2").GetComponent<Rigidbody2D>().velocity = new Vector2(0 + movementSpeed, 0 + movementSpeed);
                // After one second it is the first top, not the second, that is brought to rest.
                yield return new WaitForSeconds(1f);
                GameObject.Find("CircleRingPrototype1").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            }
        }

        if (GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth <= 0)
        {
            GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth = 0;
        }

        //----------------------------------------//

        if (Collider.gameObject.tag == "Walls")
        {
            GameObject.Find("TopMove").GetComponent<MoveScript1>().MovementSpeed /= 2;
            GameObject.Find("CircleRingPrototype1").GetComponent<SpinScript>().SpinHealth -= movementSpeed;
        }
    }
}
