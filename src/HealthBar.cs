using UnityEngine;

/// <summary>
/// Scales this bar's X by Top1's health, taking 2400 health as full width.
/// </summary>
public class HealthBar : MonoBehaviour {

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
        // Health 1200 gives a scale of 0.5; negative health makes a negative scale.
        LocalScale.x = Top1HP /= 2400;
        transform.localScale = LocalScale;
    }
}
