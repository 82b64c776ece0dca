/*
 * Keeps HPSlider 0.4 world units above this object by converting that point to screen coordinates
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarFollowScript : MonoBehaviour
{
    public GameObject HPSlider;

    // Update is called once per frame
    void Update()
    {
        HPSlider.transform.position = Camera.main.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y + 0.4f, transform.position.z));
    }
}
