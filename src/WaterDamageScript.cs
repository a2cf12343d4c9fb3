using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drains spin health of a top staying in the water at 50 per scaled second and tints its health
/// bar blue meanwhile.
/// </summary>
public class WaterDamageScript : MonoBehaviour
{
    private GameObject Top1;
    private GameObject Top2;

    private GameObject HealthBarRedHolder;
    private GameObject HealthBarBlueHolder;

    private Image HealthBarRed;
    private Image HealthBarBlue;

    // Start is called before the first frame update
    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //Hold "TopMove" object into variable Top1
        Top2 = GameObject.Find("TopMove2"); //Hold "TopMove2" object into variable Top2

        HealthBarRedHolder = GameObject.Find("HealthBarRed"); //Take in HealthBarRed object
        HealthBarBlueHolder = GameObject.Find("HealthBarBlue"); 

        HealthBarRed = HealthBarRedHolder.transform.Find("HealthBar").GetComponent<Image>();
        HealthBarBlue = HealthBarBlueHolder.transform.Find("HealthBar").GetComponent<Image>();

    }

    /// <summary>
    /// Fires each physics step while overlapping, not once on entry.
    /// </summary>
    void OnTriggerStay2D(Collider2D Collide) //While in trigger
    {
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1")
        {
            HealthBarRed.color = (Color.blue); //Show Body 1 is in the water
            // Scaled by deltaTime so the loss is per second, e.g. 2 seconds in water removes 100
            // health; health is not clamped here.
            Top1.GetComponentInChildren<SpinScript>().SpinHealth -= 50.0f * Time.deltaTime; //Deal damage over time
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2")
        {
            HealthBarBlue.color = (Color.blue); //Show Body 2 is in the water
            Top2.GetComponentInChildren<SpinScript>().SpinHealth -= 50.0f * Time.deltaTime; //Deal damage over time
        }
    }

    void OnTriggerExit2D(Collider2D Collide) //When a player exits the trigger
    {
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1")
        {
            // Exit resets to the base color, which replaces a shield's magenta tint if the top is
            // still shielded.
            HealthBarRed.color = (Color.red); //revert colors 
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2")
        {
            HealthBarBlue.color = (Color.cyan); //Revert colors
        }
    }
}
