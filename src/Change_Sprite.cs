using UnityEngine;
public class Change_Sprite : MonoBehaviour
{public GameObject[] Archers;
    public int currentArcher = 0;
    // Start is called before the first frame update
    void Start()
    {        
    }

    // Update is called once per frame
    void Update()
    {
        // Each click hides all entries and shows the next, wrapping to index 0 after the last.
        if (Input.GetMouseButtonDown(0))
        {
            foreach (GameObject archer in Archers)
            {
                archer.SetActive(false);
            }
            currentArcher++;
            if (currentArcher > Archers.Length-1)
               currentArcher = 0;

            Archers[currentArcher].SetActive(true);
        }
        
    }
}
