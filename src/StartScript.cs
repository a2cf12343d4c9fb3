using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Freezes both tops and time, runs a 3-2-1 countdown in real time, then releases them.
/// </summary>
public class StartScript : MonoBehaviour
{
    public Text CountdownText; //Initialize variable for countdown text
    public GameObject Top1; //Initialize variable for top object 1
    public GameObject Top2; //Initialize variable for top object 2
    // Start is called before the first frame update
    void Start() //On start
    {
        // Kinematic bodies ignore forces, so the tops cannot be moved before the countdown ends.
        Top1.GetComponentInChildren<Rigidbody2D>().isKinematic = true; //both tops can't move off the bat
        Top2.GetComponentInChildren<Rigidbody2D>().isKinematic = true; //both tops can't be flicked off the bat
        // With timeScale 0, scaled waits never finish, so the countdown must use realtime waits.
        Time.timeScale = 0f; //Freezes time
        StartCoroutine("Countdown"); //Calls coroutine Countdown
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Countdown() //Pre-game countdown sequence
    {
        CountdownText.text = "3"; //Change countdown text
        yield return new WaitForSecondsRealtime(1.0f); //Wait 1 second under realtime
        CountdownText.text = "2"; //Change countdown text
        yield return new WaitForSecondsRealtime(1.0f); //Wait 1 second under realtime
        CountdownText.text = "1";//Change countdown text
        yield return new WaitForSecondsRealtime(1.0f); //Wait 1 second under realtime
        CountdownText.text = "Go!";//Change countdown text
        Time.timeScale = 1f; //Game start. Time resumes.
        Top1.GetComponentInChildren<Rigidbody2D>().isKinematic = false; //Top 1 begins to be spun
        Top2.GetComponentInChildren<Rigidbody2D>().isKinematic = false; //Top 2 begins to be spun
        // Scaled wait is fine here because time was resumed just above.
        yield return new WaitForSeconds(0.75f); //Wait 0.75 seconds under sim time
        CountdownText.text = ""; //Clear text and begin battle


    }
}
