/*
 * Moves the boss up and down between two trigger boxes while firing three fireballs at once, one
 * from each fire point. FixedUpdate moves the object toward y = -10 or y = 10 at 3 units per
 * second, depending on isUp. The trigger callback flips isUp when the boxes named colliderboxUP or
 * colliderboxDOWN are touched. Each OnEnable starts an attack chain that keeps firing while the
 * player is far enough away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossFirePoint : MonoBehaviour
{
    [SerializeField]
    private Transform FirePoint_1;
    [SerializeField]
    private Transform FirePoint_2;
    [SerializeField]
    private Transform FirePoint_3;
    private int speed;
    public GameObject player;
    public GameObject Fireball;
    private Vector3 targetPos;
    float tempPosY;
    bool isUp = true;
    float Distance;

    // Start is called before the first frame update
    void Start()
    {

       
    }

    private void OnEnable()
    {
        // Disabling a component does not stop its coroutines, so a chain already running keeps
        // going while a new one starts here.
        StartCoroutine(Attack_type1());
    }
    void FixedUpdate()
    {
        // isUp being true means heading down, toward y = -10.
        if (isUp == true)
        {
            targetPos = new Vector3(transform.position.x, -10, 0);
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the speed is 3 units per
            // second.
            transform.position = Vector3.MoveTowards(transform.position, targetPos, 3 * Time.deltaTime);
        }
        else
        {
            targetPos = new Vector3(transform.position.x, 10, 0);
            transform.position = Vector3.MoveTowards(transform.position, targetPos, 3 * Time.deltaTime);
        }
       
    }



    IEnumerator Attack_type1()
    {
        Distance = Vector3.Distance(player.transform.position, transform.position);
        print(Distance);
        yield return new WaitForSeconds(0.35f);
        // The distance is measured before the first 0.35 second wait. For example, a distance of 5
        // fires after 0.7 seconds and restarts the chain, while 3 ends the chain until the next
        // enable.
        if (Distance > 4)
        {
            yield return new WaitForSeconds(0.35f);
            Instantiate(Fireball, FirePoint_1.position, FirePoint_1.rotation);
            Instantiate(Fireball, FirePoint_2.position, FirePoint_2.rotation);
            Instantiate(Fireball, FirePoint_3.position, FirePoint_3.rotation);
            StartCoroutine(Attack_type1());
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Touching colliderboxUP sends the object down and colliderboxDOWN sends it up, so it
        // bounces between the two boxes.
        if (collision.gameObject.name == "colliderboxUP")
        {
            print("d1oru");
            isUp = true;
        }
        else if (collision.gameObject.name == "colliderboxDOWN")
        {
            print("d1oru");
            isUp = false;

        }
    }
}
