/*
 * Pushes this Rigidbody2D toward the player object each frame unless it is within diststop, and
 * copies its velocity into MovementSpeedX/Y for CollisionScriptAI to read when sizing hits.
 */
using UnityEngine;

public class AIMove : MonoBehaviour {

    private Rigidbody2D RB;

    public float diststop;
    public GameObject player;
    Vector2 target;
    public float speed = 1500;
    Vector2 position;

    public float MovementSpeedX;
    public float MovementSpeedY;

    // Start is called before the first frame update
    void Start(){
        RB = GetComponent <Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        MovementSpeedX = (float)RB.velocity.x;
        MovementSpeedY = (float)RB.velocity.y;
        position = gameObject.transform.position;
        // This is measured before target is refreshed, so the stop check uses last frame's player
        // position.
        float distance = Vector2.Distance(target, position);
        float x = player.transform.position.x;
        float y = player.transform.position.y;
        target = new Vector2(x, y);
        float mDistance = speed * Time.deltaTime;
        if (distance >= diststop)
        {
            // The force grows with distance: speed 1500, a 0.02 s frame and a 2-unit offset give 2
            // * 4 * 30 = 240.
            RB.AddForce((player.transform.position - transform.position) * 4 * mDistance);
            float DistanceToTarget = Vector2.Distance(target, position);
        }
    }
}
