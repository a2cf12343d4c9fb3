using UnityEngine;

/// <summary>
/// Logs the absolute value of the first top's summed velocity components each frame.
/// </summary>
public class DamageScript : MonoBehaviour
{
    private float AffectedMovementSpeed;

    // Update is called once per frame
    void Update()
    {
        var spinHealth = GameObject.Find("CircleRingPrototype1").GetComponent<SpinScript>().SpinHealth;
        var spinVelocity = GameObject.Find("CircleRingPrototype1").GetComponent<Rigidbody2D>().velocity;

        AffectedMovementSpeed = spinVelocity.x + spinVelocity.y;
     
        AffectedMovementSpeed = Mathf.Abs(AffectedMovementSpeed);
        Debug.Log("The value is " + AffectedMovementSpeed);
    }

    /// <summary>
    /// This is the 3D trigger callback, which 2D colliders do not call.
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        
    }
}
