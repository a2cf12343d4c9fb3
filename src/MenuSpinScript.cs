/*
 * Turns its object one degree about z every frame, so its speed follows frame rate.
 */
using UnityEngine;

public class MenuSpinScript : MonoBehaviour {

    void Update() { 
        gameObject.transform.Rotate(0f,0f,1f);
    }
}
