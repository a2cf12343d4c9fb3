/*
 * Handles trigger contacts for the spinner driven by TopMove2: entering CircleRingPrototype1
 * (tagged Tops) damages that spinner, and entering anything tagged Walls damages its own
 * CircleRingPrototype2. Both amounts come from TopMove2's rounded absolute velocity added to the
 * running Damage field. Hitting is set on a hit and cleared 0.3 s later by HitReset; it blocks
 * repeat spinner hits, and Update resets Damage to BonusDamage only outside that window. The total
 * picks the ShakeScript shake level and the spark count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollisionScript1 : MonoBehaviour {

    //These public variables are assigned in the inspector
    public float Damage;
    public float BonusDamage; //raised by the amplify pickup; Damage falls back to it between hits
    bool Hitting;
    public Text DamageDisplay;
    public GameObject Sparks;

    private ShakeScript Shake;

    // Start is called before the first frame update
    void Start(){
        Shake = GameObject.FindGameObjectWithTag("GameController").GetComponent<ShakeScript>();
    }

    // Update is called once per frame
    void Update(){
        // Resets Damage to the bonus between hits so stacking only happens within one 0.3 s window.
        if (!Hitting) {
            Damage = BonusDamage;
        }
    }

    void OnTriggerEnter2D(Collider2D Collider){

        //GameObjects are defined for use in the script
        GameObject Top1 = GameObject.Find("TopMove2");
        GameObject Wall = GameObject.Find("CircleRingPrototype2");
        GameObject Top2 = GameObject.Find("CircleRingPrototype1");
        // Speeds come from TopMove2's mover at contact time, not from the collider that entered.
        float SpeedX = Top1.GetComponent<NewMoveScript2>().MovementSpeedX;
        float SpeedY = Top1.GetComponent<NewMoveScript2>().MovementSpeedY;

        // Hitting the opposing spinner subtracts the calculated damage from its SpinHealth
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

            // This adds |vx| + |vy| to the running Damage field. With Damage 0 and velocity (-3.6,
            // 2.2), rounding gives 4 + 2 = 6, and a wall hit of speed 6 inside the same window
            // would then deal 12.
            float TopDamage = Damage += (SpeedX = SpeedX + SpeedY);
            // Only the local result is raised, so a standstill hit still deals 1 while Damage
            // stays 0.
            if (TopDamage < 1) {
                TopDamage++;
            }
            Debug.Log ("Blue Damage Amount is " + TopDamage);

            Top2.GetComponent <SpinScript> ().SpinHealth -= TopDamage;
            DamageDisplay.text = "Damage Dealt: " + TopDamage;

            // Below 25 there is no shake and no sparks; 25 to under 30 gives the first shake and
            // two sparks, 30 to under 45 the second and three, and 45 and up the third and four.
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
        // Hitting a wall damages this spinner itself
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
            Debug.Log ("Damage Amount is " + SelfDamage);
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
            // This starts on every trigger entry, even unrelated ones, and each run clears Hitting
            // 0.3 s after its own start.
            StartCoroutine (HitReset());
    }
    IEnumerator HitReset() {
        yield return new WaitForSeconds (0.3f);
        Hitting = false;
    }
    /// <summary>
    /// Each call spawns one Sparks copy at the collider and removes it a second later, so several
    /// run side by side.
    /// </summary>
    IEnumerator SparkCreate(Collider2D Collider) {
        GameObject SparkClone = Instantiate(Sparks, Collider.transform.position, Quaternion.identity);
        yield return new WaitForSeconds (1f);
        Destroy (SparkClone);
    }
}
