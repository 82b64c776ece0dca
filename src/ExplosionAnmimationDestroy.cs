using UnityEngine;

/// <summary>
/// Floats the explosion upward at 1 unit per second and removes it after 0.6 seconds.
/// </summary>
public class ExplosionAnmimationDestroy : MonoBehaviour
{
    private Rigidbody2D rb;

    private float timer = 0.6F;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Returning here stops velocity from being set on an object already due for removal.
        if (timer <=0){
            Destroy(transform.gameObject);
            return;
        }
        rb.velocity = Vector2.up;
        timer -= Time.deltaTime;
    }
}
