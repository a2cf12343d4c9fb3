/*
 * Each frame looks up both spinners and both movers by name and writes their health and speed to
 * four UI texts. Speed is the same rounded |vx| + |vy| sum that the collision scripts use as base
 * damage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DisplayScript : MonoBehaviour {

    public Text SpinnerHealthText1;
    public Text SpinnerSpeedText1;

    public Text SpinnerHealthText2;
    public Text SpinnerSpeedText2;
    void Update(){
        float WallHealth = GameObject.Find ("CircleRingPrototype1").GetComponent <SpinScript> ().SpinHealth;
        float TopSpeedX = GameObject.Find ("TopMove").GetComponent <NewMoveScript1> ().MovementSpeedX;
        float TopSpeedY = GameObject.Find ("TopMove").GetComponent <NewMoveScript1> ().MovementSpeedY;

        float WallHealth2 = GameObject.Find ("CircleRingPrototype2").GetComponent <SpinScript> ().SpinHealth;
        float TopSpeedX2 = GameObject.Find ("TopMove2").GetComponent <NewMoveScript2> ().MovementSpeedX;
        float TopSpeedY2 = GameObject.Find ("TopMove2").GetComponent <NewMoveScript2> ().MovementSpeedY;



        // Rounding happens before the sign is dropped, so a velocity of (-3.6, 2.2) shows as 4 + 2
        // = 6.
        TopSpeedX = Mathf.RoundToInt (TopSpeedX);
        TopSpeedY = Mathf.RoundToInt (TopSpeedY);

        TopSpeedX2 = Mathf.RoundToInt (TopSpeedX2);
        TopSpeedY2 = Mathf.RoundToInt (TopSpeedY2);

        TopSpeedX = Mathf.Abs(TopSpeedX);
        TopSpeedY = Mathf.Abs(TopSpeedY);

        TopSpeedX2 = Mathf.Abs(TopSpeedX2);
        TopSpeedY2 = Mathf.Abs (TopSpeedY2);

        float Speed1 = TopSpeedX + TopSpeedY;
        float Speed2 = TopSpeedX2 + TopSpeedY2;

        // Health is printed unrounded, so fractional values from per-frame lava damage appear as
        // decimals.
        SpinnerHealthText1.text =  "Spinner Health: " + WallHealth;
        SpinnerSpeedText1.text =   "Spinner Speed: " + Speed1;

        SpinnerHealthText2.text =  "Spinner Health: " + WallHealth2;
        SpinnerSpeedText2.text =   "Spinner Speed: " + Speed2;
    }
}
