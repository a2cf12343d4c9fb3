using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every 10 scaled seconds rolls a one-in-three chance to spawn a random power-up at a random spawn
/// point.
/// </summary>
public class SpawnScript : MonoBehaviour
{
    [SerializeField] private GameObject[] SpawnPoints; //Array of spawn positions
    [SerializeField]  private GameObject[] PowerUps; //Array of powerups string SpeedUp, DamageDown, DamageUp, SlowTime
    private bool isSpawning; //AI manager does not let it spawn again
    // Update is called once per frame
    void Update()
    {
        // The flag prevents Update from starting a new spawner each frame while one is waiting.
        if(isSpawning == false)
        {
            StartCoroutine("PowerSpawner"); //Spawns every 10 seconds
        }
    }

    IEnumerator PowerSpawner() //Spawner random powerup at random location
    {      
        isSpawning = true;

        // Integer Range excludes the upper bound, so x is 0, 1 or 2.
        int x = Random.Range(0,3); //Gets a random number between 0 and 2 to spawn or not spawn powerup
        Debug.Log("Selection is " + x);

        if(x == 1) //1 in 3 chance to spawn
        {
            // Both arrays must be non-empty, or indexing below throws.
            int Space = Random.Range(0, SpawnPoints.Length); //Gets a random array location from SpawnPoints
            int Power = Random.Range(0, PowerUps.Length); //Gets a random array location from Powerups

            Debug.Log("Position is " + Space);
            Debug.Log("Power Up is " + Power);

            Instantiate(PowerUps[Power], SpawnPoints[Space].gameObject.transform.position, Quaternion.identity);
            //Spawn the PowerUp at the spawn location selected. Fixed rotation
        }
        else //Doesn't spawn powerup
        {
            
        }

        // Scaled wait: the interval stretches during slow time and stalls while timeScale is 0.
        yield return new WaitForSeconds(10.0f); //Spawn powerup every 10 seconds
        isSpawning = false; //AI manager allows for a powerup to spawn every 10 seconds
    }
    
}
