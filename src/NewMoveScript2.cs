/*
 * Drives the second top with physics forces from the arrow keys, brakes each direction whose key
 * is released, copies the rigidbody velocity into MovementSpeedX and MovementSpeedY for other
 * scripts, and once CircleRingPrototype2's health reaches zero stops the top, shows the winner and
 * quits after three real seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NewMoveScript2 : MonoBehaviour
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
        var topRigidbody2D = GameObject.Find("CircleRingPrototype2").GetComponent<Rigidbody2D>();
        var checkHealth = GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth;

        MovementSpeedX = topRigidbody2D.velocity.x;
        MovementSpeedY = topRigidbody2D.velocity.y;
        

        // The else-if chain lets only one arrow push per frame, checked in the order up, right,
        // down, left, so holding up and right together moves only up.
        if (Input.GetKey("up")) //Player 2
        {
            topRigidbody2D.AddForce(transform.up * 1500 * Time.deltaTime);
        }
        else if (Input.GetKey("right")) //Player 2
        {
            topRigidbody2D.AddForce(transform.right * 1500 * Time.deltaTime);
        }
        else if (Input.GetKey("down")) //Player 2
        {
            topRigidbody2D.AddForce(transform.up * -1500 * Time.deltaTime);
        }
        else if (Input.GetKey("left")) //Player 2
        {
            topRigidbody2D.AddForce(transform.right * -1500 * Time.deltaTime);
        }

        // Each released arrow brakes its own direction by 120 while the velocity points that way
        // or is zero; at rest both checks on an axis fire and cancel out.
        if (!Input.GetKey("up") && topRigidbody2D.velocity.y >= 0)
        {
            topRigidbody2D.AddForce(transform.up * -120 * Time.deltaTime);
        }
        if (!Input.GetKey("right") && topRigidbody2D.velocity.x >= 0)
        {
            topRigidbody2D.AddForce(transform.right * -120 * Time.deltaTime);
        }
        if (!Input.GetKey("down") && topRigidbody2D.velocity.y <= 0)
        {
            topRigidbody2D.AddForce(transform.up * 120 * Time.deltaTime);
        }
        if (!Input.GetKey("left") && topRigidbody2D.velocity.x <= 0)
        {
            topRigidbody2D.AddForce(transform.right * 120 * Time.deltaTime);
        }

        if (checkHealth <= 0) //Player 2
        {
            // If this is the component on TopMove2, disabling it ends further Update calls, so
            // Quit starts once; a running coroutine keeps going on a disabled component.
            GameObject.Find("TopMove2").GetComponent<NewMoveScript2>().enabled = false;
            topRigidbody2D.velocity = new Vector2(0, 0);
            WinnerText.text = "Player 1 Wins!";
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
