/*
 * Steers its Rigidbody2D straight at CircleRingPrototype1 each frame by setting its velocity, and
 * stops it when that object is not found.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
    Rigidbody2D RB;
    GameObject EnemyTarget;
    Vector2 DirectionToTarget;
    GameObject Self;
    float MoveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        EnemyTarget = GameObject.Find("CircleRingPrototype1");
        RB = GetComponent<Rigidbody2D>();
        Self = gameObject;
        MoveSpeed = 100f*Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        MoveEnemy();
    }

    void MoveEnemy()
    {
 
        if(EnemyTarget != null)
        {
            DirectionToTarget = EnemyTarget.transform.position - transform.position;
            
            Debug.Log(DirectionToTarget);
            // Velocity equals the raw offset, so speed scales with distance: an offset of (3, 4)
            // moves at 5 units per second.
            RB.velocity = new Vector2(DirectionToTarget.x, DirectionToTarget.y);
        }
        else
        {
            RB.velocity = new Vector2(0, 0);
        }
    }

}
