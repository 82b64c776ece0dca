/*
 * Drives the boss's spin and position through its Rigidbody2D each frame. The spin picks a random
 * direction every 0.5 to 2 seconds, resets to 75, and winds down at 50 per second. For the first
 * 3.5 seconds the boss drifts downward at one unit per second. After that it cycles through four
 * three-second patterns, each moving one way for 1.5 seconds and then back. Because the two legs
 * match, each pattern ends where it started.
 */
using UnityEngine;

public class Boss2Movement : MonoBehaviour

{
    float speed = 100f;
    Rigidbody2D bossRb;
    float rotationSpeed;
    float rotationTimer;
    float velocitytimer;
    int movePat;
    float introtimer = 3.5f;

    // Start is called before the first frame update
    void Start() {
        bossRb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update() {
        // Only the sign of rotationSpeed is used. A 2-second interval takes speed from 75 down to
        // -25, so the spin reverses during its last half second.
        if(rotationTimer <= 0f) {
            rotationSpeed = Random.Range(-1f, 1f);
            rotationTimer = Random.Range(0.5f, 2f);
            speed = 75f;
        } else {
            rotationTimer -= Time.deltaTime;
            speed -= Time.deltaTime * 50f;
        }

        // The intro runs before any pattern, so Movement1's timers start counting only after 3.5
        // seconds.
        if(introtimer > 0) {
            Movement2();
            introtimer -= Time.deltaTime;
        } else {
            Movement1();
        }

        if(rotationSpeed <= 0) {
            bossRb.angularVelocity = speed;
        } else {
            bossRb.angularVelocity = -1 * speed;
        }
    }

    void Movement2() {
        bossRb.velocity = Vector2.down;
    }

    void Movement1() {
        // velocitytimer starts at 0, so the first call advances movePat from 0 to 1. The cycle
        // therefore runs 1, 2, 3, 0, starting with right then left.
        if(velocitytimer <= 0f) {
            bossRb.velocity = Vector2.zero;
            if(movePat == 3) {
                movePat = 0;
            } else {
                movePat++;
            }
            velocitytimer = 3;
        } else {
            velocitytimer -= Time.deltaTime;
        }

        if(movePat == 0) {
            // The first half of each 3-second window moves one way and the second half reverses at
            // the same speed.
            if(velocitytimer >= 1.5f) {
                bossRb.velocity = Vector2.down;
            } else if(velocitytimer < 1.5f) {
                bossRb.velocity = Vector2.up;
            }
        } else if(movePat == 1) {
            if(velocitytimer >= 1.5f) {
                bossRb.velocity = Vector2.right;
            } else if(velocitytimer < 1.5f) {
                bossRb.velocity = Vector2.left;
            }
        } else if(movePat == 2) {
            if(velocitytimer >= 1.5f) {
                bossRb.velocity = Vector2.up;
            } else if(velocitytimer < 1.5f) {
                bossRb.velocity = Vector2.down;
            }
        } else if(movePat == 3) {
            if(velocitytimer >= 1.5f) {
                bossRb.velocity = Vector2.left;
            } else if(velocitytimer < 1.5f) {
                bossRb.velocity = Vector2.right;
            }
        }
    }
}
