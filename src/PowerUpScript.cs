using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every 30 seconds it draws a number from 0 to 8, with 9 excluded; the number is not used yet.
/// </summary>
public class PowerUpScript : MonoBehaviour
{
    public GameObject TimeSlow;
    public GameObject Amplify;
    public GameObject Immune;
    public GameObject Health;
    bool Activated;

    // Start is called before the first frame update
    void Start()
    {
        Activated = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Activated stays false while the coroutine waits, so only one selection cycle runs at a
        // time.
        if (Activated == true)
        {
            StartCoroutine(SelectPower());
            Activated = false;
        }
    }

    IEnumerator SelectPower()
    {
        int Selection = Random.Range(0, 9);
        yield return new WaitForSeconds(30);
        Activated = true;
    }
}
