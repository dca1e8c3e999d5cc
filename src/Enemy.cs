/*
 * Runs one of two enemy kinds, picked by enemytip: type 1 strikes the player directly, type 2
 * fires a bullet. Once the player comes within seeRange on both axes, the enemy follows the player
 * every frame. It turns to face the player and walks until within its reach distance, then starts
 * one timed attack at a time. The allowed flag blocks new attacks while one is pending, and
 * vurabilirmi decides whether the pending attack lands. TakeDamage pushes the enemy, lowers its
 * health, rescales its health bar and calls Die at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{

    public int maxHealth = 100;
    private int currentHealth;
    private Rigidbody2D rb2D;
    [HideInInspector]
    private GameObject player;
    [HideInInspector]
    public bool sawyou;
    public float seeRange;
    public float takipetmespeed;
    public bool allowed;
    public hareket Hareketscript;
    public int enemydamage;
    private IEnumerator coroutine1;
    private bool vurabilirmi;
    public float aimsuresi;
    public GameObject canbar;
    public float takipmesafesi;
    public int enemytip;
    public int enemy1health;
    private float tmpzmn;
    public Transform firePoint;
    public GameObject bulletPrefab;
    public int enemy2health;
    public Animator spriteanim;
    public Animator spriteanim2;
    public GameObject sprite1;
    public GameObject sprite2;

    void Start()
    {


        // Type 1 or 2 chooses the visible sprite and which health value becomes maxHealth. Any
        // other type leaves the sprites as set in the scene and keeps the inspector maxHealth.
        if(enemytip==1)
        {
            sprite1.SetActive(true);
            sprite2.SetActive(false);
             maxHealth = enemy1health;
        }else if(enemytip==2)
        {
            sprite2.SetActive(true);
            sprite1.SetActive(false);
             maxHealth = enemy2health;
        }
        sawyou = false;
        currentHealth = maxHealth;
        rb2D = GetComponent<Rigidbody2D>();
        player = GameObject.FindWithTag("Player");
        Hareketscript = player.GetComponent<hareket>();
        allowed = true;
    }
    void Update()
    {
        // This is a square test: with seeRange 5, a gap of (4, 4) counts as seen although the
        // straight distance is about 5.66. sawyou is never reset, so once seen, the enemy keeps
        // following.
        if(Mathf.Abs(player.transform.position.x - transform.position.x) <= seeRange && Mathf.Abs(player.transform.position.y - transform.position.y) <= seeRange)
        {
            sawyou = true;
        }
        
        if(sawyou)
        {follow();
        
        
        spriteanim.SetBool("yuru",true);
        spriteanim2.SetBool("yuru", true);
        

        }else if(!sawyou)
        {
            spriteanim.SetBool("yuru",false);
            spriteanim2.SetBool("yuru", false);
        }
    }
     public void TakeDamage(int damage,Vector3 tempvec)
    {
        // The push scales with the offset from tempvec: a point 0.5 units away gives force 350. A
        // tempvec equal to this object's own position, as FireballMovement and Wizard pass, adds
        // no force.
        rb2D.AddForce((transform.position- tempvec) * 700);
        currentHealth -= damage;
        // The float cast keeps the fraction: 25 of 100 health sets the bar's x scale to 0.25.
        canbar.transform.localScale = new Vector3((float)currentHealth / maxHealth, 1, 0);
        if (currentHealth <= 0)
        {
            Die();
        }
        
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "kapi")
        {
           
        }
    }

    /// <summary>
    /// The collider and this script are turned off and the aim coroutine stopped at once so no more
    /// hits, shots or moves happen during the 1.5 second delay before removal.
    /// </summary>
    void Die()
    {
        
        canbar.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        this.enabled = false;
        StopAllCoroutines();
        Destroy(this.gameObject, 1.5f);
    }

    void follow()
    {   
        
       
// The reach distance is reset from the type on every call, overriding the inspector value: 1 unit
// for type 1, 5 for type 2.
if(enemytip == 1)
{
    takipmesafesi = 1f;
}else if(enemytip == 2)
{
    takipmesafesi = 5f;
}

            Vector3 directionToPlayer = player.transform.position - transform.position;
            // The whole transform is mirrored by x scale. A player exactly level in x keeps the
            // last facing.
            if (directionToPlayer.x > 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else if (directionToPlayer.x < 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }

            // Inside reach with no attack pending, one aim coroutine starts and allowed is cleared
            // until it finishes, so attacks never overlap. Inside reach while an attack is
            // pending, neither branch runs.
            if(directionToPlayer.magnitude <= takipmesafesi && allowed)
            {   vurabilirmi = true;
            if(allowed)
        {    
        coroutine1 = aimtoplayer();
        StartCoroutine(coroutine1);
        }       
              allowed = false;


       
            }
            else if (directionToPlayer.magnitude > takipmesafesi)
            {
                
                if(enemytip == 2)
{vurabilirmi=false;
     directionToPlayer.Normalize();
     transform.Translate(directionToPlayer * takipetmespeed * Time.deltaTime);
}else
{vurabilirmi = false;
    directionToPlayer.Normalize();
     transform.Translate(directionToPlayer * takipetmespeed * Time.deltaTime);
}
                
                
            }
        }



        IEnumerator aimtoplayer()
        {
            if(enemytip == 1)
        {
            tmpzmn = aimsuresi; //aim süresi random aralığında kullanılmadı
        }else if(enemytip == 2)
        {
            // Type 2 waits 2.5 times longer: an aimsuresi of 0.4 gives 1 second.
            tmpzmn = aimsuresi * 2.5f;
        }
        yield return new WaitForSeconds(tmpzmn);
        // vurabilirmi is set true only when an attack starts. If the player steps out and back in
        // during the wait, this attack is still skipped.
        if (vurabilirmi) {
        
        if(enemytip == 1)        
    {
     spriteanim.SetTrigger("hit");      
     // The hit is applied straight to the player's hareket script, with no further distance check.
     Hareketscript.damageye(enemydamage);
    }else if(enemytip == 2)
    {
     spriteanim2.SetTrigger("hit");    
     // The bullet spawns 0.25 seconds after the hit trigger.
     yield return new WaitForSeconds(0.25f);
     Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
    }
    }
    // allowed is restored only here, whether or not the attack landed. Die stops all coroutines,
    // so a dead enemy never reaches this line.
    allowed = true;
        }


        }
