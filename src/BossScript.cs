/*
 * Tracks the boss's health and shrinks the health bar's x scale to the remaining fraction. At zero
 * or below, it hides the bar, disables the collider and this component, and destroys the object
 * 1.5 seconds later.
 */
using UnityEngine;

public class BossScript : MonoBehaviour
{
    private Vector2 tempPos;
    public int currentHealth;
    public int maxHealth;
    public GameObject canbar;
    private string PLAYER_TAG = "Player";
    void Start()
    {
        currentHealth = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        // The position is cached each frame so the gizmo circle follows the boss.
        tempPos = transform.position;
        AreaAttack();
    }
    void AreaAttack()
    {

    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(tempPos, 3);
    }

    public void TakeDamage(int damage, Vector3 tempvec)
    {

        currentHealth -= damage;
        // The cast to float comes before the division: 30 of 120 gives 0.25, where integer
        // division would give 0. Overkill damage makes the scale negative.
        canbar.transform.localScale = new Vector3((float)currentHealth / maxHealth, 1, 0);
        if (currentHealth <= 0)
        {
            Die();
        }
    }


    void Die()
    {
        
        canbar.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        this.enabled = false;
        Destroy(this.gameObject, 1.5f);

    }
}
