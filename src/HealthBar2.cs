using UnityEngine;

/// <summary>
/// Same as HealthBar, but follows Top2's health.
/// </summary>
public class HealthBar2 : MonoBehaviour {

    private Vector3 LocalScale;

    public GameObject Top1;
    public GameObject Top2;

    public float Top1HP;
    public float Top2HP;

    // Start is called before the first frame update
    void Start()
    {
        LocalScale = transform.localScale;
        Debug.Log ("The Spinner Health is " + Top1HP);
    }

    // Update is called once per frame
    void Update()
    {
        Top1HP = Top1.GetComponentInChildren <SpinScript> ().SpinHealth;
        Top2HP = Top2.GetComponentInChildren <SpinScript> ().SpinHealth;
        // 2400 fills the bar; 600 gives 0.25.
        LocalScale.x = Top2HP /= 2400;
        transform.localScale = LocalScale;
    }
}
