/*
 * Spins a top and runs its health: each frame it turns Spinner by SpinSpeed degrees, drains 10
 * health per second until the top stops, picks SpinSpeed from a health band, and ends the round
 * when either top's health reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SpinScript : MonoBehaviour
{
    public float SpinSpeed;
    public float SpinHealth;
    public GameObject Spinner;
    private bool Stopped;
    public Text TimerText;
    
    public string MenuScene;
    public GameObject Top1;
    public GameObject Top2;

    // Start is called before the first frame update
    void Start()
    {
        // This and every band value are scaled by that frame's deltaTime, so SpinSpeed is degrees
        // for one frame; at 60 frames per second the top band gives about 92 degrees.
        SpinSpeed = 600 * Time.deltaTime;
        SpinHealth = 3000;
        Stopped = false;
    }

    // Update is called once per frame
    void Update()
    {
        print(SpinHealth);
        Spinner.gameObject.transform.Rotate(0f, 0f, SpinSpeed); //makes it spin

        if (Stopped == false)
        {
            // Stopped is never cleared in this class, so health raised above zero after a stop no
            // longer drains.
            SpinHealth -= 10 * Time.deltaTime;

        }

        // Bands are 125 wide from 1375 down; health above 0 but below 125 matches no branch, so
        // SpinSpeed keeps the value set in an earlier frame.
        if (SpinHealth >= 1375)
        {
            SpinSpeed = 5500 * Time.deltaTime;
        }
        else if (SpinHealth >= 1250)
        {
            SpinSpeed = 5000 * Time.deltaTime;
        }
        else if (SpinHealth >= 1125)
        {
            SpinSpeed = 4500 * Time.deltaTime;
        }
        else if (SpinHealth >= 1000)
        {
            SpinSpeed = 4000 * Time.deltaTime;
        }
        else if (SpinHealth >= 875)
        {
            SpinSpeed = 3500 * Time.deltaTime;
        }
        else if (SpinHealth >= 750)
        {
            SpinSpeed = 3000 * Time.deltaTime;
        }
        else if (SpinHealth >= 625)
        {
            SpinSpeed = 2500 * Time.deltaTime;
        }
        else if (SpinHealth >= 500)
        {
            SpinSpeed = 2000 * Time.deltaTime;
        }
        else if (SpinHealth >= 375)
        {
            SpinSpeed = 1500 * Time.deltaTime;
        }
        else if (SpinHealth >= 250)
        {
            SpinSpeed = 1000 * Time.deltaTime;
        }
        else if (SpinHealth >= 125)
        {
            SpinSpeed = 500 * Time.deltaTime;
        }
        else if (SpinHealth <= 0)
        {
            SpinSpeed = 0 * Time.deltaTime;
            Stopped = true;

        }

        float Health1 = Top1.GetComponent<SpinScript>().SpinHealth;
        float Health2 = Top2.GetComponent<SpinScript>().SpinHealth;

        if (Health1 <= 0)
        {
            TimerText.text = "Player 2 wins!";
            // The wait is in real time, so it runs even if the time scale is changed.
            StartCoroutine(ChangeLevel());
        }
        else if(Health2 <= 0)
        {
            TimerText.text = "Player 1 wins!";
            StartCoroutine(ChangeLevel());
        }
        // The cap comes after the band choice, so a frame with health over 3000 still uses the top
        // band and is clamped for the next frame.
        if(SpinHealth > 3000)
        {
            SpinHealth = 3000;
        }
    }
    IEnumerator ChangeLevel()
    {
        yield return new WaitForSecondsRealtime(3);
        SceneManager.LoadScene(MenuScene);
    }
}
