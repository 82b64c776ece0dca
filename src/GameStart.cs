using UnityEngine;

public class GameStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Resets the shared speed to normal when a game scene starts.
        DataManager.instance.universalSpeed = 1;
    }
}
