using UnityEngine;

//okçu karakterinin ok atmasını sağlayan kod
public class Arrow : MonoBehaviour
{
    public Transform firePoint;
    public GameObject bulletPrefab;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            // The shot is delayed 0.6 seconds, and each press of the button queues its own shot,
            // so repeated presses fire several arrows.
            Invoke("Shoot",0.6f);
        }
    }

    void Shoot()
    {
        Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
    }
    
}
