using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Damage handler for the top driven by NewMoveScript1: hitting CircleRingPrototype2 damages it,
/// and hitting a wall damages CircleRingPrototype1.
/// </summary>
public class CollisionScript : MonoBehaviour {

    //These public variables are assigned in the inspector
    public float Damage;
    public float BonusDamage; //raised by the amplify pickup; Damage falls back to it between hits
    bool Hitting;
    public Text DamageDisplay;

    private ShakeScript Shake;
    public GameObject Sparks;

    // Start is called before the first frame update
    void Start(){
        Shake = GameObject.FindGameObjectWithTag("GameController").GetComponent<ShakeScript>();
    }

    // Update is called once per frame
    void Update(){
        // Damage falls back to the bonus every frame outside the 0.3 s hit window, so only hits
        // that land inside one window stack up.
        if (!Hitting) {
            Damage = BonusDamage;
        }
    }

    void OnTriggerEnter2D(Collider2D Collider){

        //GameObjects are defined for use in the script
        GameObject Top1 = GameObject.Find("TopMove");
        GameObject Wall = GameObject.Find("CircleRingPrototype1");
        GameObject Top2 = GameObject.Find("CircleRingPrototype2");
        // Speeds are read from TopMove even when this script sits on another object, so the damage
        // always reflects that top's motion.
        float SpeedX = Top1.GetComponent<NewMoveScript1>().MovementSpeedX;
        float SpeedY = Top1.GetComponent<NewMoveScript1>().MovementSpeedY;

        // If a Line Object enters the spinner and the self-damage floor has not been called, it subtracts the calculated damage from the SpinHealth
        if  (Collider.gameObject.tag == "Tops" && Collider.gameObject.name == "CircleRingPrototype2" && !Hitting) {

            Hitting = true;
            // Rounding before taking the absolute value: (-7.4, 20.6) gives 7 + 21 = 28 damage,
            // which is in the first shake band.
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

            //This is the total calculated damage the line object does to the enemy

            float TopDamage = Damage += (SpeedX = SpeedX + SpeedY);
            // Raises a zero-speed hit to 1, so contact always costs health.
            if (TopDamage < 1) {
                TopDamage++;
            }
            Debug.Log ("Red Damage Amount is " + TopDamage);

            Top2.GetComponent <SpinScript> ().SpinHealth -= TopDamage;
            DamageDisplay.text = "Damage Dealt: " + TopDamage;

            //This is the thesholding function for camera shaking & chracter. Each function depends on the amoutn of damage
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
        // This section is the same as the above object detection but it is for the wall.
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
            // Every trigger entry starts a reset, so an earlier reset can clear Hitting before a
            // later hit's window has run its full time.
            StartCoroutine (HitReset());
    }
    IEnumerator HitReset() {
        yield return new WaitForSeconds (0.3f);
        Hitting = false;
    }
    /// <summary>
    /// Spawns at the struck collider's position at the moment of impact and removes the clone after
    /// 1 s.
    /// </summary>
    IEnumerator SparkCreate(Collider2D Collider) {
        GameObject SparkClone = Instantiate(Sparks, Collider.transform.position, Quaternion.identity);
        yield return new WaitForSeconds (1f);
        Destroy (SparkClone);
    }
}
