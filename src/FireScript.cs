using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fire pickup: for 5 seconds it drains both tops, tints both health bars yellow and shows an
/// orange overlay.
/// </summary>
public class FireScript : MonoBehaviour
{
    GameObject Top1; //sets up the top to select
    GameObject Top2;
    Image HealthBarRed; //red top health
    Image HealthBarBlue; //blue top health
    GameObject HealthBarRedHolder;
    GameObject HealthBarBlueHolder;
    bool FireActive; //checks if fire is active
    GameObject TimeSlowPanel;
    bool noRedo; //prevents power from being used multiple times before despawning

    void Start()
    {
        Top1 = GameObject.Find("TopMove"); //finds them by name
        Top2 = GameObject.Find("TopMove2");
        HealthBarRedHolder = GameObject.Find("HealthBarRed");
        HealthBarBlueHolder = GameObject.Find("HealthBarBlue");
        // Each health bar image is expected as a child named "HealthBar" under its holder.
        HealthBarRed = HealthBarRedHolder.transform.Find("HealthBar").GetComponent<Image>();
        HealthBarBlue = HealthBarBlueHolder.transform.Find("HealthBar").GetComponent<Image>();

        TimeSlowPanel = GameObject.Find("EffectPanel");
    }

    private void Update()
    {
        if (FireActive == true)
        {
            // Both tops lose 100 health per second while active, so 500 each over the 5 seconds.
            Top1.GetComponentInChildren<SpinScript>().SpinHealth -= 100 * Time.deltaTime;
            Top2.GetComponentInChildren<SpinScript>().SpinHealth -= 100 * Time.deltaTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D Collide)
    //checks if one of the tops hits the burn, negatively effects both tops
    {
        // Either top starts the same effect; noRedo makes it fire once.
        if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype1" && noRedo == false)
        {
            noRedo = true;
            StartCoroutine(FireEnact());
        }
        else if (Collide.gameObject.tag == "Tops" && Collide.gameObject.name == "CircleRingPrototype2" && noRedo == false)
        {
            noRedo = true;
            StartCoroutine(FireEnact());
        }
    }
    IEnumerator FireEnact()
    {
        Debug.Log("Tops Burning");
        FireActive = true; //checks if fire is acitve

        HealthBarRed.color = Color.yellow; //turns red bar yellow
        HealthBarBlue.color = Color.yellow; //turns blue bar yellow

        TimeSlowPanel.GetComponent<Image>().enabled = true; //shows the effect panel
        TimeSlowPanel.GetComponent<Image>().color = new Color(0.5f, 0.2f, 0, 0.4f); //makes it orange
        // Only the sprite is hidden, so the object stays alive and its Update keeps draining until
        // Destroy.
        gameObject.GetComponent<SpriteRenderer>().enabled = false; //disables pickup sprite
        
        yield return new WaitForSeconds(5); //after time passes is goes back to normal
        // The bars are reset to fixed red and cyan, not to the colours they had before.
        HealthBarRed.color = Color.red; //turns yellow back to red

        TimeSlowPanel.GetComponent<Image>().enabled = false; //hides the effect panel

        HealthBarBlue.color = Color.cyan; //turns yellow back to blue

        FireActive = false;

        Destroy(gameObject);
    }
}
