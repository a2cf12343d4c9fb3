/*
 * Applies the same hit rules as the player collision scripts for the spinner on TopMove2, but
 * takes speed from the AIMove component in TopMove2's children, and Damage falls back to 0 rather
 * than to a bonus between hits. Entering CircleRingPrototype1 (tagged Tops) damages that spinner,
 * entering Walls damages CircleRingPrototype2, and the result drives the shake level and sparks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollisionScriptAI : MonoBehaviour {

    //These public variables are assigned in the inspector
    public float Damage;
    /// <summary>
    /// Set on any spinner or wall hit and cleared by HitReset after 0.3 s; while it is set, spinner
    /// hits are skipped and Damage is kept.
    /// </summary>
    bool Hitting;
    public Text DamageDisplay;
    public GameObject Sparks;

    //This private variable grabs the shake script from the GameController object
    private ShakeScript Shake;

    // Start is called before the first frame update
    void Start(){
        Shake = GameObject.FindGameObjectWithTag("GameController").GetComponent<ShakeScript>();
    }

    // Update is called once per frame
    void Update(){
        // Outside a hit window the running total starts over from 0, so only hits within 0.3 s of
        // each other stack.
        if (!Hitting) {
            Damage = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D Collider){
        GameObject Top1 = GameObject.Find("TopMove2");
        GameObject Wall = GameObject.Find("CircleRingPrototype2");
        GameObject Top2 = GameObject.Find("CircleRingPrototype1");
        // AIMove copies its Rigidbody2D velocity in each Update, so this is the velocity as of the
        // last Update.
        float SpeedX = Top1.GetComponentInChildren<AIMove>().MovementSpeedX;
        float SpeedY = Top1.GetComponentInChildren<AIMove>().MovementSpeedY;

        if  (Collider.gameObject.tag == "Tops" && Collider.gameObject.name == "CircleRingPrototype1" && !Hitting) {

            Hitting = true;
            SpeedX = Mathf.RoundToInt (SpeedX);
            SpeedY = Mathf.RoundToInt (SpeedY);
            if (SpeedX < 0 || SpeedX <= -0.1){
                SpeedX = Mathf.Abs(SpeedX);
            }
            if (SpeedY < 0 || SpeedY <= -0.1){
                SpeedY = Mathf.Abs(SpeedY);
            }

            Debug.Log ("SpinnerX is " + SpeedX);
            Debug.Log ("SpinnerY is " + SpeedY);

            // For example, velocity (5.4, -7.5) rounds to 5 and -8 (RoundToInt picks the even
            // integer at .5), becomes 5 + 8 = 13, and is added to Damage.
            float TopDamage = Damage += (SpeedX = SpeedX + SpeedY);
            // A zero total is raised to 1 locally, while the Damage field itself stays 0.
            if (TopDamage < 1) {
                TopDamage++;
            }
            Debug.Log ("Blue Damage Amount is " + TopDamage);

            Top2.GetComponent <SpinScript> ().SpinHealth -= TopDamage;
            DamageDisplay.text = "Damage Dealt: " + TopDamage;

            // The bands 25 to under 30, 30 to under 45, and 45 and up pick the three shakes with
            // two, three and four sparks; below 25 nothing fires.
            if (TopDamage >= 25 && TopDamage < 30){
                Shake.CamShake ();
                StartCoroutine (SparkCreate(Collider));
                StartCoroutine(SparkCreate(Collider));
            }
            else if (TopDamage>=30 && TopDamage <45){
                Shake.CamShake2();
                StartCoroutine (SparkCreate(Collider));
                StartCoroutine(SparkCreate(Collider));
                StartCoroutine(SparkCreate(Collider));
            }
            else if (TopDamage >=45){
                Shake.CamShake3();
                StartCoroutine (SparkCreate(Collider));
                StartCoroutine(SparkCreate(Collider));
                StartCoroutine(SparkCreate(Collider));
                StartCoroutine(SparkCreate(Collider));

            }
        }

        // There is no Hitting check here, so every wall entry applies damage, even inside an open
        // window.
        if (Collider.gameObject.tag == "Walls") {
            Hitting = true;
            SpeedX = Mathf.RoundToInt (SpeedX);
            SpeedY = Mathf.RoundToInt (SpeedY);

            if (SpeedX < 0 || SpeedX <= -0.1){
                SpeedX = Mathf.Round (SpeedX);
                SpeedX = Mathf.Abs(SpeedX);
            }
            if (SpeedY < 0 || SpeedY <= -0.1){
                SpeedY = Mathf.Round (SpeedY);
                SpeedY = Mathf.Abs(SpeedY);
            }

            Debug.Log ("SpinnerX is " + SpeedX);
            Debug.Log ("SpinnerY is " + SpeedY);
            float SelfDamage = Damage += (SpeedX = SpeedX + SpeedY);
            if (SelfDamage < 1) {
                SelfDamage++;
            }
            Debug.Log ("Blue Damage Amount is " + SelfDamage);
            Wall.GetComponent <SpinScript> ().SpinHealth -= SelfDamage;
            DamageDisplay.text = "Self-Damage Dealt: " + SelfDamage;

            if (SelfDamage >= 25 && SelfDamage < 30){
                Shake.CamShake ();
            }
            else if (SelfDamage>=30 && SelfDamage <45){
                Shake.CamShake2();
            }
            else if (SelfDamage >=45){
                Shake.CamShake3();
            }
        }
            // This runs for every trigger entry, and overlapping runs each clear Hitting when
            // their own 0.3 s ends.
            StartCoroutine (HitReset());
    }

    IEnumerator HitReset() {
        yield return new WaitForSeconds (0.3f);
        Hitting = false;
    }
    IEnumerator SparkCreate(Collider2D Collider) {
        GameObject SparkClone = Instantiate(Sparks, Collider.transform.position, Quaternion.identity);
        yield return new WaitForSeconds (1f);
        Destroy (SparkClone);
    }
}
