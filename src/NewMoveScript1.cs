/*
 * Drives the first top with physics forces from W, A, S and D, brakes each direction whose key is
 * released, copies the rigidbody velocity into MovementSpeedX and MovementSpeedY for other
 * scripts, and once CircleRingPrototype1's health reaches zero stops the top, shows the winner and
 * quits after three real seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NewMoveScript1 : MonoBehaviour
{
    public float MovementSpeedX;
    public float MovementSpeedY;
    public Text WinnerText;
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        var topRigidbody2D = GameObject.Find("CircleRingPrototype1").GetComponent<Rigidbody2D>();
        var checkHealth = GameObject.Find("CircleRingPrototype1").GetComponent<SpinScript>().SpinHealth;

        MovementSpeedX = topRigidbody2D.velocity.x;
        MovementSpeedY = topRigidbody2D.velocity.y;
        
        // The else-if chain lets only one key push per frame, checked in the order W, D, S, A, so
        // holding W and D together moves only up.
        if (Input.GetKey("w")) //Player 1
        {
            topRigidbody2D.AddForce(transform.up * 1500 * Time.deltaTime);
        }
        else if (Input.GetKey("d")) //Player 1
        {
            topRigidbody2D.AddForce(transform.right * 1500 * Time.deltaTime);
        }
        else if (Input.GetKey("s")) //Player 1
        {
            topRigidbody2D.AddForce(transform.up * -1500 * Time.deltaTime);
        }
        else if (Input.GetKey("a")) //Player 1
        {
            topRigidbody2D.AddForce(transform.right * -1500 * Time.deltaTime);
        }

        // Each released key brakes its own direction by 120 while the velocity points that way or
        // is zero; at rest both checks on an axis fire and cancel out.
        if (!Input.GetKey("w") && topRigidbody2D.velocity.y >= 0)
        {
            topRigidbody2D.AddForce(transform.up * -120 * Time.deltaTime);
        }
        if (!Input.GetKey("d") && topRigidbody2D.velocity.x >= 0)
        {
            topRigidbody2D.AddForce(transform.right * -120 * Time.deltaTime);
        }
        if (!Input.GetKey("s") && topRigidbody2D.velocity.y <= 0)
        {
            topRigidbody2D.AddForce(transform.up * 120 * Time.deltaTime);
        }
        if (!Input.GetKey("a") && topRigidbody2D.velocity.x <= 0)
        {
            topRigidbody2D.AddForce(transform.right * 120 * Time.deltaTime);
        }

        if (checkHealth <= 0) //Player 1
        {
            // If this is the component on TopMove, disabling it ends further Update calls, so Quit
            // starts once; a running coroutine keeps going on a disabled component.
            GameObject.Find("TopMove").GetComponent<NewMoveScript1>().enabled = false;
            topRigidbody2D.velocity = new Vector2(0, 0);
            WinnerText.text = "Player 2 Wins!";
            StartCoroutine(Quit()); //quits once the winner text has been shown
        }
    }

    IEnumerator Quit()
    {
        // Realtime wait, as for the other result screens, so the winner text is seen first.
        yield return new WaitForSecondsRealtime(3);
        Application.Quit();
    }
}
