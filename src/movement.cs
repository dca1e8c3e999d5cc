/*
 * Moves the object directly from raw keyboard axes, without physics forces, at moveForce units per
 * second on each axis, then sets walk animation flags. Update calls the input method first because
 * it stores movementX and movementY, which AnimatePlayer then reads in the same frame.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    private string WALK_ANIMATION= "walk";
    [SerializeField]
    private float moveForce = 10;
    [SerializeField]
    private float jumpForce = 5;
    private bool isGrounded = true;
    private string GROUND_TAG = "Ground";
    private string ENEMY_TAG = "Enemy";
    private float movementX;
    private float movementY;

    [SerializeField]
    private Rigidbody2D myBody;
    private SpriteRenderer sr;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        myBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();   
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        PlayerMoveKeyboard();
        AnimatePlayer();
    }

   void PlayerMoveKeyboard()
    {
        movementX = Input.GetAxisRaw("Horizontal");
        // The axes are applied separately, so holding right and up moves about 1.41 times
        // moveForce per second diagonally, for example 14.1 with a moveForce of 10.
        transform.position += new Vector3(movementX, 0 , 0) * Time.deltaTime * moveForce;

        movementY = Input.GetAxisRaw("Vertical");
        transform.position += new Vector3(0, movementY, 0) * Time.deltaTime * moveForce;

    }

    void AnimatePlayer()
    {
        // sag marks horizontal walking and flipX picks left. With no horizontal input, sag clears
        // but the last flip is kept.
        if (movementX > 0)
        {
            anim.SetBool("sag", true);
            sr.flipX = false;
        }else if (movementX < 0)
        {
            anim.SetBool("sag", true);
            sr.flipX = true;
        }else
            anim.SetBool("sag", false);

        // Only upward input sets arka; downward input clears it the same as no input.
        if (movementY>0)
        {
            anim.SetBool("arka", true);
        }else
            anim.SetBool("arka", false);


    }


}
