/*
 * Shows as many of the four assigned mini ships as DataManager.instance.numberOfMiniShips says,
 * once when the object starts, filling them in order from ship1 up and hiding the rest.
 */
using UnityEngine;

public class ActivateMiniShipsScript : MonoBehaviour
{
    public GameObject ship1;
    public GameObject ship2;
    public GameObject ship3;
    public GameObject ship4;

    // Start is called before the first frame update
    void Start()
    {
        // Each branch sets all four ships, so the result never depends on their scene state; a
        // count below 0 or above 4 matches no branch and leaves them as they were.
        if (DataManager.instance.numberOfMiniShips == 0)
        {
            ship1.SetActive(false);
            ship2.SetActive(false);
            ship3.SetActive(false);
            ship4.SetActive(false);
        }
        else if (DataManager.instance.numberOfMiniShips == 1)
        {
            ship1.SetActive(true);
            ship2.SetActive(false);
            ship3.SetActive(false);
            ship4.SetActive(false);
        }
        else if (DataManager.instance.numberOfMiniShips == 2)
        {
            ship1.SetActive(true);
            ship2.SetActive(true);
            ship3.SetActive(false);
            ship4.SetActive(false);
        }
        else if (DataManager.instance.numberOfMiniShips == 3)
        {
            ship1.SetActive(true);
            ship2.SetActive(true);
            ship3.SetActive(true);
            ship4.SetActive(false);
        }
        else if (DataManager.instance.numberOfMiniShips == 4)
        {
            ship1.SetActive(true);
            ship2.SetActive(true);
            ship3.SetActive(true);
            ship4.SetActive(true);
        }
    }
}
