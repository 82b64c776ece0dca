using UnityEngine;

/// <summary>
/// Removes its object half a second after start.
/// </summary>
public class ParticleDestroyScript : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = 0.5F;
    }

    // Update is called once per frame
    void Update()
    {
        // No return after Destroy, so the timer still counts down for the rest of that frame.
        if (timer <= 0)
        {
            Destroy(transform.gameObject);
        }
        timer -= Time.deltaTime;
    }
    
}
