/*
 * Lets the wizard cast a fireball when Shoot is called. FixedUpdate keeps an in-range flag from a
 * 10-unit overlap on enemyLayers. Shoot starts a one-off coroutine that casts only when that flag
 * is set and no object tagged Fireball exists. The cast plays the trigger on the animator of the
 * wizardsprite-tagged object, waits 0.25 seconds, then spawns the prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireball : MonoBehaviour
{
    public Transform FireballFirePoint;
    public GameObject Fireball;
    private bool inRange;
    public LayerMask enemyLayers;
    private string ENEMY_TAG = "enemy";
    public Animator anim;
    GameObject wizardsprite;
    // Start is called before the first frame update
    void Start()
    {
        wizardsprite = GameObject.FindGameObjectWithTag("wizardsprite");
        // The animator set in the inspector is replaced by the one found on the wizardsprite
        // object.
        anim = wizardsprite.GetComponent<Animator>();
        

    }

    void FixedUpdate()
    {

        inRange = EnemyDetection();
        
    }
    public void Shoot()
    {
        StartCoroutine(Attack());
    }
    IEnumerator Attack()
    {
        if (inRange)
        {
            // Any live object tagged Fireball blocks the cast, so the prefab's tag decides whether
            // only one fireball can exist at a time.
            if (GameObject.FindWithTag("Fireball") == null)
            {


            anim.SetTrigger("fireball");
            yield return new WaitForSeconds(0.25f);
            Instantiate(Fireball, FireballFirePoint.position, FireballFirePoint.rotation);
            }
        }
    }
    private bool EnemyDetection()
    {
        Collider2D[] enemies = Physics2D.OverlapCircleAll(transform.position, 10 , enemyLayers);
        if (enemies.Length > 0)
            return true;

        return false;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = new Color32(0, 255, 0, 128);
        // The gizmo draws radius 8, while detection uses radius 10.
        Gizmos.DrawWireSphere(transform.position, 8);
    }
}
