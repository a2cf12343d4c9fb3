using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Freeze power: while Q is held and FreezeSelected is set, it toggles the second top's physics
/// mode.
/// </summary>
public class PowerScript : MonoBehaviour
{
    public GameObject Top1;
    public GameObject Top2;
    public bool FreezeSelected;
    public bool BoostSelected;
    public bool AmplifySelected;
    void Update()
    {
        var speedX = Top1.GetComponent<NewMoveScript1>().MovementSpeedX;
        var speedY = Top1.GetComponent<NewMoveScript1>().MovementSpeedY;
        // The second top is read through NewMoveScript1, so it must carry that component, or this
        // throws.
        var speed2X = Top2.GetComponent<NewMoveScript1>().MovementSpeedX;
        var speed2Y = Top2.GetComponent<NewMoveScript1>().MovementSpeedY;
        // The speed and damage values here are read but not used.
        var damage = Top1.GetComponentInChildren<CollisionScript>().Damage;
        var damage1 = Top2.GetComponentInChildren<CollisionScript1>().Damage;


        if(Input.GetKey("q") && FreezeSelected == true)
        {
            // Holding Q starts a new coroutine every frame, and each one changes the body again 6
            // seconds later.
            StartCoroutine(FreezePower());
            
        }
        
            
        
        
    }
    IEnumerator FreezePower()
    {
        Top2.GetComponentInChildren<Rigidbody2D>().isKinematic = false;
        yield return new WaitForSeconds(6);
        Top2.GetComponentInChildren<Rigidbody2D>().isKinematic = true;

    }





}
