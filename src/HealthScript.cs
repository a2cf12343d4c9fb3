using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health pickup: the top that touches it gets 450 health. SpinScript caps the total at 3000.
/// </summary>
public class HealthScript : MonoBehaviour
{
    GameObject Top1; //sets up the top to select
    GameObject Top2;

    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //finds them by name
        Top2 = GameObject.Find("TopMove2");
    }

    private void OnTriggerEnter2D(Collider2D Collide)
    //checks if one of the tops hits the health gain, positively effects them
    {
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1")
        {
            Debug.Log("Top1 Health Given");
            Top1.GetComponentInChildren<SpinScript>().SpinHealth += 450; //gives 450 health to them
            // Destroy waits until the end of the frame, so the second if can still run in the same
            // call.
            Destroy(gameObject); //destroys the pickup on collect
        }

        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2")
        {
            Debug.Log("Top2 Health Given");
            Top2.GetComponentInChildren<SpinScript>().SpinHealth += 450; //gives 450 health to them
            Destroy(gameObject); //destroys the pickup on collect
        }
    }
}
