using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pickup that halves time scale for 10 real seconds, then restores it to 1 and destroys itself.
/// </summary>
public class SlowTimeScript : MonoBehaviour
{
    private GameObject Top1;
    private GameObject Top2;

    private GameObject TimeSlowPanel;

    private bool noRedo;

    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //Hold "TopMove" object into variable Top1
        Top2 = GameObject.Find("TopMove2"); //Hold "TopMove2" object into variable Top2

        TimeSlowPanel = GameObject.Find("EffectPanel"); //Find panel showing effect on screen
    }

    void OnTriggerEnter2D(Collider2D Collide)
    {
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1" && noRedo == false)//If player 1's beyblade touches the the object
        {
            StartCoroutine("SlowEffect"); //Call coroutine SlowEffect
            // Guard stops a second touch from starting another SlowEffect, which would reset
            // timeScale early or overlap the panel.
            noRedo = true; //Don't trigger again
            this.GetComponent<SpriteRenderer>().enabled = false; //Disable sprite visibility
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2" && noRedo == false) //If player 2's beyblade touches the the object
        {
            StartCoroutine("SlowEffect"); //Call coroutine SlowEffect
            noRedo = true;//Don't trigger again
            this.GetComponent<SpriteRenderer>().enabled = false;  //Disable sprite visibility
        }
    }

    IEnumerator SlowEffect() //Coroutine that slows time
    {
        TimeSlowPanel.GetComponent<Image>().enabled = true; //Turn on image effect on screen
        TimeSlowPanel.GetComponent<Image>().color = new Color(0.0f,0.0f,0.0f,0.4f); //Set color of image effect on screen
        Debug.Log("Time has Slowed"); //Debug message that time has slowed
        // Global setting: every scaled timer in the scene, including the battle clock and shield
        // duration, runs at half speed meanwhile.
        Time.timeScale = 0.5f;

        // Realtime wait so the slowdown itself lasts 10 real seconds regardless of timeScale.
        yield return new WaitForSecondsRealtime(10); //Wait 10 seconds
        Debug.Log("Time Resumes"); //Debug message that time has resumed
        // Restores to 1 unconditionally, overriding any other time scale set during the effect.
        Time.timeScale = 1.0f; //Resumed to proper time passage
        TimeSlowPanel.GetComponent<Image>().enabled = false; //Turn off image effect on screen
        Destroy(gameObject);

    }
}
