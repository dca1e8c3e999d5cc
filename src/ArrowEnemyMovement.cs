/*
 * Moves a projectile toward a target chosen once at spawn: a random collider on the player layers
 * within 10 units. The target's position is saved and the projectile steps toward it each frame,
 * turning to face it. The projectile removes itself on reaching that point. On touching an object
 * tagged Player, it destroys that object and itself.
 */
using UnityEngine;

public class ArrowEnemyMovement : MonoBehaviour
{
    public float speed = 10f;
    public Rigidbody2D rb;
    public SpriteRenderer sr;
    public GameObject[] enemies;
    private Collider2D[] colliders;
    public LayerMask playerLayers;
    private string PLAYER_TAG = "Player";
    private int rand;
    private Vector3 tempPos;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        rb = GetComponent<Rigidbody2D>();
        colliders = Physics2D.OverlapCircleAll(transform.position, 10, playerLayers);
        // The integer overload excludes the upper bound, so with 3 colliders rand is 0, 1 or 2,
        // always a valid index.
        rand = Random.Range(0, colliders.Length);
        print(colliders.Length);
        tempPos = colliders[rand].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards moves at most speed times frame time and lands exactly on the saved point
        // once closer than that, after which the else branch removes the projectile.
        if (tempPos - transform.position != new Vector3(0 ,0 ,0)) 
        {
            // The side test uses the target's live position (the saved one once the target is
            // gone) but the move uses the saved one.
            if (transform.position.x - (colliders[rand] ? colliders[rand].transform.position : tempPos).x > 0)
            {
                transform.position = Vector2.MoveTowards(transform.position, tempPos, speed * Time.deltaTime);
                // In the left-side case, transform.right points away from the target and the
                // sprite is flipped, so the art still faces the target.
                transform.right = -(tempPos - transform.position);
                sr.flipX = true;

            }
            else
            {
                transform.position = Vector2.MoveTowards(transform.position, tempPos, speed * Time.deltaTime);
                transform.right = tempPos - transform.position;
            }
                
        }
        else
        {
            Destroy(gameObject);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == PLAYER_TAG)
        {
            // Both the touched Player object and this projectile are destroyed.
            Destroy(collision.gameObject);
            Destroy(gameObject);
        }

    }
}
