using UnityEngine;

public class spritesira : MonoBehaviour
{
    private SpriteRenderer Spritem;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //karakter düşmanın önünde ise öndeki düşman gözükür.
        Spritem = GetComponent<SpriteRenderer>(); //sprite
        // Lower sprites on screen draw in front; y of 1.25 gives order -13 and y of -2 gives 20.
        Spritem.sortingOrder = -Mathf.RoundToInt(transform.position.y * 10);
    }
}
