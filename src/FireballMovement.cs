using UnityEngine;

public class FireballMovement : MonoBehaviour
{
    public float speed = 1f;
    public Rigidbody2D rb;
    public GameObject[] enemies;
    private Collider2D[] colliders;
    public LayerMask enemyLayers;
    private string ENEMY_TAG = "enemy";
    private int rand;
    private Vector3 tempPos;
    public int attackDamage;

    /// <summary>
    /// A random enemy within 10 units is fixed as the target for the fireball's whole life.
    /// </summary>
    void Start()
    {
       colliders = Physics2D.OverlapCircleAll(transform.position, 10, enemyLayers);
       rand = Random.Range(0, colliders.Length);


    }

    // Update is called once per frame
    void Update()
    {
        // Unity's destroyed-object check makes this false once the target dies, so the fireball
        // removes itself rather than stopping; so it does when no enemy was within reach at spawn.
        if (colliders.Length > 0 && colliders[rand])
        {
            transform.position = Vector2.MoveTowards(transform.position, colliders[rand].transform.position, speed * Time.deltaTime);
            transform.right = colliders[rand].transform.position - transform.position;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == ENEMY_TAG)
        {
            // The knockback source is the enemy's own position, so TakeDamage gives zero knockback
            // here.
            c.gameObject.GetComponent<Enemy>().TakeDamage(attackDamage, (c.gameObject.transform.position * 100) / 100);
            Destroy(gameObject);
        }
    }
}
