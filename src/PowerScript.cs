using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Freeze power: when Q is pressed and FreezeSelected is set, it freezes the second top for 6
/// seconds.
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
        var speed2X = Top2.GetComponent<NewMoveScript2>().MovementSpeedX;
        var speed2Y = Top2.GetComponent<NewMoveScript2>().MovementSpeedY;
        // The speed and damage values here are read but not used.
        var damage = Top1.GetComponentInChildren<CollisionScript>().Damage;
        var damage1 = Top2.GetComponentInChildren<CollisionScript1>().Damage;


        if(Input.GetKeyDown("q") && FreezeSelected == true)
        {
            // One freeze for each press, however long Q is held.
            StartCoroutine(FreezePower());
            
        }
        
            
        
        
    }
    IEnumerator FreezePower()
    {
        Top2.GetComponentInChildren<Rigidbody2D>().isKinematic = true;
        yield return new WaitForSeconds(6);
        Top2.GetComponentInChildren<Rigidbody2D>().isKinematic = false;

    }





}
