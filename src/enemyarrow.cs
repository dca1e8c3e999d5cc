/*
 * Aims an enemy arrow once, at the player's position at spawn, and pushes it that way with a
 * single AddForce call. The arrow turns to face that way and removes itself after 5 seconds, or
 * earlier when it strikes the Player-tagged object and deals okdamage through hareket.
 */
using UnityEngine;

public class enemyarrow : MonoBehaviour
{
    GameObject player;
    Vector3 tempPos;
    public float speed;
    private Rigidbody2D rb2D;
    public int okdamage;
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
       player = GameObject.FindWithTag("Player");
        
        
        tempPos = player.transform.position;
        Vector3 directionToPlayer = tempPos - transform.position;
        directionToPlayer.Normalize();
        // The direction is normalized first, so the push depends only on speed, not on how far
        // away the player is.
        rb2D.AddForce(directionToPlayer * speed);
        transform.right = tempPos - transform.position;
        Destroy(this.gameObject, 5);

    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<hareket>().damageye(okdamage);
            Destroy(this.gameObject);
        }        
    }
}
