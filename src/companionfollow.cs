/*
 * Makes a companion follow the player toward a point offset by (xx, yy) from the player. Animation
 * flags and facing, chosen by companiontip 1 to 3, come from the direction to the player's own
 * position. Movement uses the offset point. Following only begins after the companion has once
 * come within yakinlikmesafesi of that point.
 */
using UnityEngine;

public class companionfollow : MonoBehaviour
{
    public GameObject player;
    private Vector3 playercoordinates;
    public float takipmesafesi;
    public float takipetmespeed;
    public float xx,yy;
    public int companiontip;
    public Animator anim;
    public float yakinlikmesafesi;
    private bool takip;
    // Start is called before the first frame update
    void Start()
    {
        takip = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        playercoordinates = player.transform.position;
            
           



        // This direction is taken before the offset is added on the next two lines, so the facing
        // tests below ignore xx and yy.
        Vector3 directionToPlayer = playercoordinates - transform.position;
        playercoordinates.x = playercoordinates.x + xx;
        playercoordinates.y = playercoordinates.y + yy;


        // Type 3 sets arka while the player is above and mirrors by x scale. A player level in x
        // keeps the last facing.
        if (companiontip == 3)
        {
            if(directionToPlayer.y>0)
            {
                anim.SetBool("arka",true);
            }else
                anim.SetBool("arka",false);
            
            if (directionToPlayer.x > 0)
            {
                
                transform.localScale = new Vector3(1, 1, 1);
            }
            else if (directionToPlayer.x < 0)
            {
    
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        // Type 2 shows the side through the sag animator flag instead of scale. A player level in
        // x leaves sag unchanged.
        if (companiontip == 2)
        {
            
            if (directionToPlayer.y > 0)
            {
                anim.SetBool("arka", true);
                
            }
            else
                anim.SetBool("arka", false);

            if (directionToPlayer.x > 0 )
            {
                anim.SetBool("sag",true);
                
            }else if (directionToPlayer.x < 0)
            {
                anim.SetBool("sag", false);
            }
               
        }
        // For type 1, a gap of (3, -1) sets on and sag true and faces right. A player exactly
        // level in y clears both on and arka. The >= test makes a zero x gap face right.
        if (companiontip == 1)
        {
            if (directionToPlayer.y > 0)
            {
                anim.SetBool("on", false);
                anim.SetBool("arka", true);
            }
            else if (directionToPlayer.y < 0)
            {
                anim.SetBool("on", true);
                anim.SetBool("arka",false);
            }
            else
            {
                anim.SetBool("on", false);
                anim.SetBool("arka",false);
            }

            if (Mathf.Abs(directionToPlayer.x) > Mathf.Abs(directionToPlayer.y))
            {
                anim.SetBool("sag", true);
            }
            else
                anim.SetBool("sag", false);

            if (directionToPlayer.x >= 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else if (directionToPlayer.x < 0)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }


        // The direction is recomputed toward the offset point for the movement checks.
        directionToPlayer = playercoordinates - transform.position;


        // takip latches: until the companion first comes within yakinlikmesafesi of the offset
        // point, it does not move at all.
        if (directionToPlayer.magnitude <= yakinlikmesafesi)
        {
            takip = true;
        }
        
        // The companion moves along the unit direction at takipetmespeed units per second only
        // while farther than takipmesafesi. With takipmesafesi 1.5, it stops once within 1.5 units
        // of the offset point.
        if (directionToPlayer.magnitude > takipmesafesi && takip)
        {

            directionToPlayer.Normalize();
            transform.Translate(directionToPlayer * takipetmespeed * Time.deltaTime);
        }

    }
}
