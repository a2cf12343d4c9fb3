using UnityEngine;

public class SparkMovement : MonoBehaviour
{

    // Start is called before the first frame update
    float XVal;
    float YVal;
    void Start()
    {
        XVal = Random.Range(-0.09f, 0.09f);
        YVal = Random.Range(-0.09f, 0.09f);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves by a fixed amount each frame, so the drift depends on the frame rate.
        gameObject.transform.Translate(XVal, YVal, 0.0f);
    }
}
