/*
 * Heals the object tagged Player at random intervals while mirroring this sprite to face it. The
 * endless coroutine waits, plays the heal trigger, then adds random health if the player is below
 * maximum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Healer : MonoBehaviour
{
    [SerializeField]
    private Archer archer_heal;
    private bool isDamaged;
    private GameObject player;
    public int canalt,canust,vakitalt,vakitust;
    public Animator yesillil;
    void Start()
    {
        player = GameObject.FindWithTag("Player");

        StartCoroutine(Give_heal());
    }

   void FixedUpdate()
    {
        // This vector points from the player to the healer, so the scale signs are the reverse of
        // a player-minus-self test.
        Vector3 directionToPlayer = transform.position - player.transform.position;
        if (directionToPlayer.x > 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else if (directionToPlayer.x < 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    IEnumerator Give_heal () 
    {
        while(true)
        {
        
           // With integer bounds, the upper value is excluded: vakitalt 3 and vakitust 6 give
           // waits of 3, 4 or 5 seconds.
           yield return new WaitForSeconds(Random.Range(vakitalt,vakitust));
           // The trigger plays even when the player is at full health and gets no healing.
           yesillil.SetTrigger("pi");
           if (player.GetComponent<hareket>().currentHealth < player.GetComponent<hareket>().maxHealth) 
          {
            // The random amount excludes canust, and the sum can pass maxHealth before cankontrol
            // runs; for example, 95 + 10 gives 105.
            player.GetComponent<hareket>().currentHealth+=Random.Range(canalt,canust);
            player.GetComponent<hareket>().cankontrol();
          }
     }
    }

}
