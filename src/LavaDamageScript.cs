/*
 * Drains spin health from whichever spinner stays inside this trigger and tints its health bar
 * yellow, then restores the bar colour when it leaves. The bar images are the HealthBar children
 * of HealthBarRed and HealthBarBlue, found at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LavaDamageScript : MonoBehaviour {

    // Start is called before the first frame update
    GameObject Top1;
    GameObject Top2;
    GameObject HealthBarRedHolder;
    GameObject HealthBarBlueHolder;
    Image HealthBarRed;
    Image HealthBarBlue;
    void Start()
    {
        Top1 = GameObject.Find ("TopMove");
        Top2 = GameObject.Find ("TopMove2");
        HealthBarRedHolder = GameObject.Find ("HealthBarRed");
        HealthBarBlueHolder = GameObject.Find ("HealthBarBlue");
        HealthBarRed = HealthBarRedHolder.transform.Find("HealthBar").GetComponent<Image>();
        HealthBarBlue = HealthBarBlueHolder.transform.Find("HealthBar").GetComponent<Image>();
    }

    void OnTriggerStay2D (Collider2D Collide){

        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1") {
            HealthBarRed.color = Color.yellow;
            // The drain is 50 per second scaled by frame time, so a 0.02 s step removes 1 point.
            // The name match picks the spinner, but the health comes from the SpinScript under
            // TopMove.
            Top1.GetComponentInChildren <SpinScript> ().SpinHealth -= 50 * Time.deltaTime;
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2") {
            HealthBarBlue.color = Color.yellow;
            Top2.GetComponentInChildren <SpinScript> ().SpinHealth -= 50 * Time.deltaTime;
        }
    }

    void OnTriggerExit2D (Collider2D Collide){
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1") {
            // On exit the first bar goes back to red and the second to cyan.
            HealthBarRed.color = Color.red;
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2") {
            HealthBarBlue.color = Color.cyan;
        }
    }
}
