using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Damage pickup: the first top to touch it gets +50 Damage, and the pickup destroys itself 10
/// seconds later.
/// </summary>
public class AmplifyScript : MonoBehaviour
{
    GameObject Top1; //sets up the top to select
    GameObject Top2;
    bool Spawned; //checks if the effect is disabled
    bool noRedo; //stops the effect from being used multiple times before despawning

    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //finds them by name
        Top2 = GameObject.Find("TopMove2");

        Spawned = true;
        StartCoroutine(TimeCheck());
    }

    private void OnTriggerEnter2D(Collider2D Collider)
    //amplifies the damage of the top that collects the pickup
    {
        // The noRedo check lets only the first touch count, while the hidden pickup waits out its
        // coroutine.
        if (Collider.gameObject.tag == "Tops" && Collider.gameObject.name == "CircleRingPrototype1" && noRedo == false)
        {
            StartCoroutine(AmplifyEffect1());
            Spawned = false;
            noRedo = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        else if (Collider.gameObject.tag == "Tops" && Collider.gameObject.name == "CircleRingPrototype2" && noRedo == false)
        {
            StartCoroutine(AmplifyEffect2());
            Spawned = false;
            noRedo = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    IEnumerator AmplifyEffect1()
    {
        Debug.Log("Top1 Damage Amped");
        Top1.GetComponentInChildren<CollisionScript>().BonusDamage += 50;

        yield return new WaitForSeconds(10); //after time passes is goes back to normal
        Top1.GetComponentInChildren<CollisionScript>().BonusDamage -= 50;
        Destroy(gameObject);
    }
    IEnumerator AmplifyEffect2()
    {
        Debug.Log("Top2 Damage Amped");
        // The second top uses CollisionScript1, while the first top uses CollisionScript.
        Top2.GetComponentInChildren<CollisionScript1>().BonusDamage += 50;

        yield return new WaitForSeconds(10); //after time passes is goes back to normal
        Top2.GetComponentInChildren<CollisionScript1>().BonusDamage -= 50;
        Destroy(gameObject);
    }

    IEnumerator TimeCheck()
    //checks if it is in time to stay
    {
        // After 10 seconds an untouched pickup is still Spawned.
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
