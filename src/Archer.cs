/*
 * Fires a projectile prefab on a repeating cycle whenever any collider on the enemy layers lies
 * within 8 units of this object. FixedUpdate keeps the in-range flag current, and the coroutine
 * started once in Start reads it each cycle. When the flag is set, the coroutine plays the attack
 * trigger, waits 0.3 seconds, then spawns the prefab at the fire point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Archer : MonoBehaviour
{
    private string ATTACK_ANIM = "Attack";
    private string ENEMY_TAG = "enemy";
    [SerializeField]
    private int _health = 100;
    public Vector3 impvec;
    public Animator anim;
    public Transform firePoint;
    public GameObject okPrefab;
    private bool inRange;
    public float cooldown;
    public LayerMask enemyLayers;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Attack());

    }

    void FixedUpdate()
    {

        inRange = EnemyDetection();
        
    }

    IEnumerator Attack()
    {
        if (inRange)
        {
          
            anim.SetTrigger("ates");
            yield return new WaitForSeconds(0.3f);
            Instantiate(okPrefab, firePoint.position, firePoint.rotation);
        }
        yield return new WaitForSeconds(cooldown);
        // Instead of looping, each run starts a fresh copy after the cooldown, so the cycle goes
        // on until the object is deactivated or destroyed.
        StartCoroutine(Attack());
       

    }
    private bool EnemyDetection()
    {
        Collider2D[] enemies = Physics2D.OverlapCircleAll(transform.position, 8, enemyLayers);
        if (enemies.Length > 0)
        {
            // Only the first overlap result is kept, in whatever order Physics2D returns it.
            impvec = enemies[0].transform.position;
            return true;
        }
        return false;
    }

    public int Health { get { return _health; } set { _health = value; } }

   

    
  
}
