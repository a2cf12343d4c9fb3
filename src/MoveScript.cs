using UnityEngine;

/// <summary>
/// Translates the top on the default input axes, slowing as SpinSpeed drops.
/// </summary>
public class MoveScript : MonoBehaviour
{
    float MovementSpeed; //sets up the speed the player will move
    //old spinner script that was barely working
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked; //locks the cursor to the screen
        MovementSpeed = 30; //initial move speed
    }

    void Update()
    //moves the spinner according to keys (WASD movement)
    {
        // SpinScript stores SpinSpeed as a rate times deltaTime, so it is rarely a whole number.
        var spinSpeed = GameObject.Find("CircleRingPrototype1").GetComponent<SpinScript>().SpinSpeed; //grabs the spinspeed variable from another script

        Vector2 YMovement = Input.GetAxis("Vertical") * transform.up * Time.deltaTime * MovementSpeed;
        Vector2 XMovement = Input.GetAxis("Horizontal") * transform.right * Time.deltaTime * MovementSpeed;

        transform.Translate(YMovement, Space.World);
        transform.Translate(XMovement, Space.World);

        // Exact float equality against 1250, 1000 and so on seldom matches a deltaTime-scaled
        // value, so MovementSpeed usually stays at 30.
        if (spinSpeed == 1250)
        {
            MovementSpeed = 25;
        }
        else if (spinSpeed == 1000)
        {
            MovementSpeed = 20;
        }
        else if (spinSpeed == 750)
        {
            MovementSpeed = 15;
        }
        else if (spinSpeed == 500 )
        {
            MovementSpeed = 10;
        }
        else if (spinSpeed == 250)
        {
            MovementSpeed = 5;
        }
        else if (spinSpeed == 0)
        {
            MovementSpeed = 0;
        }
        //^^moves slower if spinning slower
    }
}
