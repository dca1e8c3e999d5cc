/*
 * Spawns one enemyType1 copy every 1 or 2 seconds at a random point, by first moving the
 * spawnPoint object there. The x coordinate lies between this object's x and -2, and y lies
 * between the DOWN and UP marker objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossAttack2 : MonoBehaviour
{
    private Vector3 rectangleRange;
    [SerializeField]
    private GameObject spawnPoint;
    public int spawnPointX;
    private int spawnPointY;
    [SerializeField]
    private GameObject enemyType1;
    [SerializeField]
    private GameObject UP,DOWN;

    void Start()
    {
        StartCoroutine(SpawnEnemies());
    }
    void Update()
    {
    }  

    IEnumerator SpawnEnemies()
    {
        // With integer bounds, Random.Range(1, 3) returns only 1 or 2, so the delay is a whole
        // number of seconds.
        yield return new WaitForSeconds(Random.Range(1, 3));
        float changedX = Random.Range(transform.position.x, -2f);
        float changedY = Random.Range(DOWN.transform.position.y, UP.transform.position.y);
        spawnPoint.transform.position = new Vector3(changedX, changedY , 0);
        Instantiate(enemyType1, spawnPoint.transform.position, spawnPoint.transform.rotation);
        // Each run starts a new copy rather than looping, so spawning continues while the object
        // stays active.
        StartCoroutine(SpawnEnemies());
    }
}
