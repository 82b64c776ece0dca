/*
 * Aims a bullet at the object tagged Player. For roughly its first second it recomputes the aim
 * vector every frame without setting velocity. Once the timer drops below zero, it keeps applying
 * 1.5 times the last aim as the Rigidbody2D velocity. If no Player was found at Start, the script
 * does nothing.
 */
using UnityEngine;

public class Boss2BulletMovement : MonoBehaviour {
    float timer = 1f;
    Vector2 direction;
    GameObject player;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update() {
        if(player != null) {
            // While the timer is non-negative the bullet only re-aims; direction freezes on the
            // last frame of this phase.
            if(timer >= 0f) {
                timer -= Time.deltaTime;
                direction = new Vector2(
                    (player.transform.position.x - transform.position.x),
                    (player.transform.position.y - transform.position.y)
                );

                // Near targets get a longer vector so close shots are not slow. A 2-unit gap
                // becomes 7 and fires at 10.5; a 5-unit gap becomes 10 and fires at 15; beyond 6
                // units it stays unscaled.
                if(direction.magnitude <= 3) {
                    direction *= 3.5f;
                } else if(direction.magnitude <= 6 &&
                    direction.magnitude > 3) {
                    direction *= 2;
                }
            } else {
                rb.velocity = direction * 1.5f;
            }
        }
    }
}
