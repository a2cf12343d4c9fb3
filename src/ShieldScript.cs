using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pickup that, when touched by a top, sets that player's shield flag for 10 seconds and tints its
/// health bar; the flags are public so other scripts can read them.
/// </summary>
public class ShieldScript : MonoBehaviour
{
    private GameObject Top1;
    private GameObject Top2;

    public bool Top1Shield;
    public bool Top2Shield;

    private bool Spawned;

    private Image HealthBarRed;
    private Image HealthBarBlue;

    private GameObject HealthBarRedHolder;
    private GameObject HealthBarBlueHolder;
    // Start is called before the first frame update
    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //Hold "TopMove" object into variable Top1
        Top2 = GameObject.Find("TopMove2"); //Hold "TopMove2" object into variable Top2

        HealthBarRedHolder = GameObject.Find("HealthBarRed"); //Take in HealthBarRed object
        HealthBarBlueHolder = GameObject.Find("HealthBarBlue"); 

        HealthBarRed = HealthBarRedHolder.transform.Find("HealthBar").GetComponent<Image>();
        HealthBarBlue = HealthBarBlueHolder.transform.Find("HealthBar").GetComponent<Image>();

        // Started on spawn; taking the pickup clears Spawned, so TimeCheck leaves a taken shield be.
        Spawned = true;
        StartCoroutine("TimeCheck");

        
    }

    void OnTriggerEnter2D(Collider2D Collide)
    {
        // Players are told apart by the collider object's name, so renaming the ring objects
        // silently disables the pickup.
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1" && Spawned == true)//if player 1's beyblade touches the shield
        {
            StartCoroutine("TopOneShield"); //Call coroutine TopOneShield
            Spawned = false;
            // Only the sprite is hidden; the object must stay alive until the coroutine finishes,
            // and its trigger stays active, so the Spawned check lets only the first touch count.
            this.GetComponent<SpriteRenderer>().enabled = false; //Disable sprite visibilty
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2" && Spawned == true) //if player 2's beyblade touches the shield
        {
            StartCoroutine("TopTwoShield"); //Call coroutine TopTwoShield
            Spawned = false;
            this.GetComponent<SpriteRenderer>().enabled = false; //Disable sprite visibility
        }
    }

    /// <summary>
    /// Uses scaled time, so a slow-time pickup active at the same moment stretches the shield to
    /// about 20 real seconds at timeScale 0.5.
    /// </summary>
    IEnumerator TopOneShield() //Coroutine for player 1 to block damage from being dealt for an amount of time
    {
        Debug.Log("Top1 Protected"); //Debug message stating ability was used
        Top1Shield = true; //set this player's buff to true
        HealthBarRed.color = (Color.magenta); //Change health bar color to stay consistent with update script in spin script

        yield return new WaitForSeconds(10.0f); //Wait 10 seconds
        HealthBarRed.color = (Color.red); //reset health bar color
        Top1Shield = false; //Remove shield
        // Destroying the object ends any other coroutine it still runs, including TimeCheck.
        Destroy(gameObject); //Destroy this object
    }

    IEnumerator TopTwoShield() //Coroutine for player 2 to block damage from being dealt for an amount of time
    {
        Debug.Log("Top2 Protected");//Debug message stating ability was used
        Top2Shield = true; //set this player's buff to true
        HealthBarBlue.color = (Color.magenta); //Change health bar color to stay consistent with update script in spin script

        yield return new WaitForSeconds(10.0f); //Wait 10 seconds
        HealthBarBlue.color = (Color.cyan);//reset health bar color
        Top2Shield = false; //Remove shield
        Destroy(gameObject);//Destroy this object
    }

    IEnumerator TimeCheck() //Despawn timer
    {
        yield return new WaitForSeconds(10.0f); //Wait 10 seconds
        if(Spawned == true) //Should it be spawned still after the 10 seconds
        {
            StartCoroutine("Despawn"); //Despawn item
        }
    }

    IEnumerator Despawn() //Despawn
    {
        Destroy(gameObject); //destroy object
        yield return null;
    }
}
