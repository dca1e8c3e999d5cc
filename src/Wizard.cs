/*
 * Picks the enemy-tagged object nearest to the wizard each frame and moves the area marker onto
 * it. Each time the timer passes areacooldown, the wizard either casts a fireball through the
 * fireball component or runs an area attack at the marked spot. After either attack, the timer and
 * the best distance are reset.
 */
using UnityEngine;

public class Wizard : MonoBehaviour
{
    private GameObject[] enemies;
    private Vector2 tempPos;
    float zaman; 
    public float areacooldown,area; 
    private string ENEMY_TAG = "enemy";
    float nearestDistance;
    public int attackDamage;
    Vector3 tempmag;
    private fireball fireballscript;
    public GameObject areasprite;
    public Animator areaspriteanim;
    public Animator anim;
    void Start()
    {
        zaman = 0;
        nearestDistance = 1000000;
        fireballscript = GetComponent<fireball>();
    }

    // Update is called once per frame
    void Update()
    {
        zaman+= Time.deltaTime;
        enemies = GameObject.FindGameObjectsWithTag(ENEMY_TAG);
        foreach (GameObject enemy in enemies)
        {
             tempmag = transform.position - enemy.transform.position;
            // nearestDistance is only reset after an attack, so between attacks the target moves only
            // to enemies closer than the best distance so far.
            if (tempmag.magnitude < nearestDistance) 
            {
                nearestDistance = tempmag.magnitude;
                 tempPos = enemy.transform.position;
                areasprite.transform.position = tempPos;
            }

        }
          if(zaman > areacooldown){
            // The integer Random.Range(1, 4) gives 1, 2 or 3, so the fireball is picked two times
            // in three and the area attack one time in three.
            int rand = Random.Range(1, 4);
            if (rand > 1)
            {
                fireballscript.Shoot();
            }
            else
            {
                 AreaAttack();

            }
              // After the reset, any enemy within 10000 units can become the new target, a smaller
              // limit than the 1000000 set in Start.
              nearestDistance = 10000;
              zaman = 0;
          }
    }
    void AreaAttack()
    {
        // The circle has no layer filter. If no enemy has been found since Start, tempPos is still
        // (0, 0), so the circle is centred at the origin.
        Collider2D[] hitEnemies = Physics2D.OverlapCircleAll(tempPos, area);
        // More than one collider of any tag must overlap the circle. A lone enemy with nothing
        // else overlapping gives Length 1 and no damage.
        if (hitEnemies.Length > 1)
        {



            areaspriteanim.SetTrigger("boom");
            foreach (Collider2D enemy in hitEnemies)
            {
                if (enemy.CompareTag(ENEMY_TAG))
                {
                    enemy.gameObject.GetComponent<Enemy>().TakeDamage(attackDamage, (enemy.gameObject.transform.position * 100) / 100);
                }
            }
        }
    }
    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(tempPos, area);
    }
}
