/*
 * Turns the boss's attack components on and off each frame by the player's distance to the boss.
 * Under 12 units, the spawner is switched on and the other two components follow the inner
 * distance bands. At 12 or more, BossScript and the fireball attack are both switched off. The
 * spawner is never switched off here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossScriptMain : MonoBehaviour
{
    public GameObject Boss;
    BossFirePoint Attack1;
    BossScript Attack2;
    BossAttack2 Attack3;
    public GameObject Player;
    float Distance;
    GameObject fireballs;
    int randomT;
    void Start()
    {
        Attack1 = Boss.GetComponent<BossFirePoint>();
        Attack2 = Boss.GetComponent<BossScript>();
        Attack3 = Boss.GetComponent<BossAttack2>();
    }

    // Update is called once per frame
    void Update()
    {
        Distance = PlayerRange();


        if (Distance < 12)
        {

            Attack3.enabled = true;
            // From just over 1 up to 3 units, BossScript is on and fireballs are off; over 4, the
            // reverse. Any other distance, such as 3.5 or 0.8, keeps whatever state was set last.
            if ((Distance <= 3) && (Distance > 1))
            {
                Attack2.enabled = true;
                Attack1.enabled = false;

            }
            else if (Distance > 4)
            {
                Attack1.enabled = true;
                Attack2.enabled = false;

            }
        }
        else
        {
            print("loooooooooooooooool" + Distance);
            Attack2.enabled = false;
            Attack1.enabled = false;

        }

    }

    
    IEnumerator SpawnEnemy()
    {
        randomT = Random.Range(5, 10);
        yield return new WaitForSeconds(randomT);
        Attack3.enabled = true;
        StartCoroutine(SpawnEnemy());
    }

    float PlayerRange()
    {
        if (Player)
        {
            return Vector3.Distance(Player.transform.position, Boss.transform.position);
        }
        else
        {
            // A missing player reports 0, which falls in the under-12 branch but in neither inner
            // band, so only the spawner is forced on.
            return 0;
        }

    }

}
