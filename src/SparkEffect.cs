/*
 * Spawns one unrotated Sparks copy at this object's position for each CreateSparks call.
 */
using UnityEngine;

public class SparkEffect : MonoBehaviour {

    public GameObject Sparks;

    public void CreateSparks() {
        Instantiate (Sparks, transform.position, Quaternion.identity);
    }
}
