/*
 * Flies the boss fireball along its negative local right axis at speed units per second. On
 * touching a Player-tagged collider, it removes itself and deals 40 damage to the player found by
 * tag in Start.
 */
using UnityEngine;

public class BossFİreBallMovement : MonoBehaviour
{
    public float speed = 100;
    public Rigidbody2D rb;
    public GameObject[] enemies;
    private Collider2D[] colliders;
    public LayerMask playerLayers;
    private string PLAYER_TAG = "Player";
    private Vector2 Direction;
    private int rand;
    private Vector3 tempPos;
    public GameObject player;
    private void Start()
    {
     
        player = GameObject.FindWithTag(PLAYER_TAG);

    }
    private void OnEnable()
    {

    }
    // Update is called once per frame
    void Update()
    {

        transform.position += -transform.right * speed * Time.deltaTime;

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == PLAYER_TAG)
        {
            Destroy(gameObject);
            // Damage goes to the object found in Start, not to the collider touched. Destroy only
            // takes effect at the end of the frame, so this line still runs.
            player.GetComponent<hareket>().damageye(40);
            
        }

    }
}
