using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Counts a 200-second battle clock in scaled seconds and, at zero, declares the top with more spin
/// health the winner.
/// </summary>
public class TimerScript : MonoBehaviour
{
    private float TimeLeft;
    public Text TimerText;
    public string MenuScene;

    // Start is called before the first frame update
    void Start()
    {
        TimeLeft = 200.0f; //Sets countdown times for battles
        StartCoroutine("Countdown");
        TimerText.color = Color.white; //Changes clock to white
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up by name every frame; if either ring object is missing or destroyed this
        // throws.
        float Cir1HP = GameObject.Find("CircleRingPrototype1").GetComponent<SpinScript>().SpinHealth; //Resource reference of health
        float Cir2HP = GameObject.Find("CircleRingPrototype2").GetComponent<SpinScript>().SpinHealth; //Resource reference of health


        TimerText.text = "Time Remaining: " + TimeLeft;//Constantly update clock

        if (TimeLeft <= 0.0f)//When clock reaches 0
        {
            TimeLeft = 0.0f;//Freeze 0

            if (Cir1HP > Cir2HP) //If player 1's top has more health than the other
            {
                TimerText.text = "Player 1 wins!"; //Player 1 wins
                // Runs every frame after time-out, starting a new ChangeLevel each frame; the
                // first to finish loads the menu.
                StartCoroutine("ChangeLevel"); //Change scene after period
            }
            else if(Cir1HP < Cir2HP)//If player 2's top has more health than the other
            {
                TimerText.text = "Player 2 wins!"; //Player 2 wins
                StartCoroutine("ChangeLevel"); //Change scene after period
            }
            else //If both tops have the same health
            {
                TimerText.text = "Draw!"; //Nobody wins
                StartCoroutine("ChangeLevel"); //Change scene after period
            }
        }
    }

    IEnumerator Countdown() //Countdown to 0
    {
        while(TimeLeft > 0) 
        {
            // Scaled seconds, so slow time lengthens the battle in real time.
            yield return new WaitForSeconds(1.0f); //Countdown at scaled time
            TimeLeft--; //Decrease clock
        }
    }

    IEnumerator ChangeLevel()//Coroutine to change scene
    {
        // Realtime wait so the result screen still ends if time scale is zero.
        yield return new WaitForSecondsRealtime(3.0f); //Wait 3 seconds realtime
        SceneManager.LoadScene(MenuScene); //Change level
    }
}
