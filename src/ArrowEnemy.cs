/*
 * Shoots a bullet prefab from the fire point every 5 seconds while any collider on the player
 * layers lies within 9 units of this object. Update recomputes two flags each frame: the facing
 * flag, from which side of this object the fire point sits, and the in-range flag. The endless
 * coroutine from Start reads the in-range flag only after each wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowEnemy : MonoBehaviour
{
    public Transform firePoint;
    public GameObject bulletPrefab;
    public LayerMask playerLayers;
    private bool inRange;
    private bool isFacingLeft;

    private void Start()
    {
        StartCoroutine(Attack());
    }
    private void Update()
    {
        if(firePoint.transform.position.x - gameObject.transform.position.x > 0)
        {
            isFacingLeft = false;
        }else
        {
            // A fire point exactly level in x with this object counts as facing left.
            isFacingLeft = true;
        }
        inRange = PlayerDetection();
    }

    IEnumerator Attack()
    {
        while (true)
        {
            // The wait comes before the check, so the first shot happens no sooner than 5 seconds
            // after Start.
            yield return new WaitForSeconds(5);
            print(inRange);
            if (inRange)
            {
                Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
            }
        }
       
    }

    private bool PlayerDetection()
    {
        Collider2D[] player = Physics2D.OverlapCircleAll(transform.position, 9, playerLayers);
        if (player.Length > 0)
            return true;

        return false;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = new Color32(255, 0, 0, 120);
        // The gizmo is centred on the fire point, while detection is centred on this object's own
        // position.
        Gizmos.DrawWireSphere(firePoint.position, 9);
    }


}
