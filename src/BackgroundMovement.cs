using UnityEngine;

public class BackgroundMovement : MonoBehaviour
{
    Transform tran;
    // Start is called before the first frame update
    void Start()
    {
        tran = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scroll speed grows with gametimer: at gametimer 100 the background drops 0.04 units per
        // frame, so the rate also depends on frame rate.
        tran.position = new Vector3(0, tran.position.y - 0.0004f * DataManager.instance.gametimer, 1);
    }
}
