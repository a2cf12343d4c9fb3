using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Speed pickup that sets a flag for 8 seconds when a top touches it.
/// </summary>
public class BlurScript : MonoBehaviour
{
    GameObject Top1; //sets up the top to select
    GameObject Top2;
    bool Top1Fast; //checks if first top is changed effect
    bool Top2Fast; //checks if seconds top is change effect
    bool Spawned; //checks if the effect is disabled

    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //finds them by name
        Top2 = GameObject.Find("TopMove2");

        Spawned = true;
        StartCoroutine(TimeCheck());
        
    }

    private void Update()
    {
        // Adding to the public speed fields has no effect past this frame, because NewMoveScript
        // overwrites them from velocity on every frame.
        if (Top1Fast == true)
        {
            Top1.GetComponent<NewMoveScript1>().MovementSpeedX += 1000;
            Top1.GetComponent<NewMoveScript1>().MovementSpeedY += 1000;
        }
        if (Top2Fast == true)
        {
            Top2.GetComponent<NewMoveScript2>().MovementSpeedX += 1000;
            Top2.GetComponent<NewMoveScript2>().MovementSpeedY += 1000;
        }
    }
    private void OnTriggerEnter2D(Collider2D Collide)
    {
        // Nothing blocks repeat touches, so each contact starts another timer. The first timer to
        // finish destroys the pickup and its other coroutines.
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1")
        {
            Debug.Log("Top1IsFast");
            StartCoroutine(Top1Speed());
            Spawned = false;

        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2")
        {
            Debug.Log("Top2IsFast");
            StartCoroutine(Top2Speed());
            Spawned = false;

        }
    }
    IEnumerator Top1Speed()
    {
        Debug.Log("Top1 Speed Amped");
        Top1Fast = true;
        yield return new WaitForSeconds(8); //after time passes is goes back to normal
        Top1Fast = false;
        // Destroying the pickup ends any later timers, so a flag they set may never be cleared.
        Destroy(gameObject);
    }
    IEnumerator Top2Speed()
    {
        Debug.Log("Top2 Speed Amped");
        Top2Fast = true;
        yield return new WaitForSeconds(8); //after time passes is goes back to normal
        Top2Fast = false;
        Destroy(gameObject);
    }

    IEnumerator TimeCheck()
    //checks if it is in time to stay
    {
        yield return new WaitForSeconds(10);

        if (Spawned == true)
        {
            StartCoroutine(Despawn());
        }
        else
        {
            yield break;
        }
    }

    IEnumerator Despawn()
    //despawn if not collected
    {
        Destroy(gameObject);
        yield break;
    }
}
