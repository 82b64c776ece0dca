/*
 * Drives the boss's entrance and then a side-to-side patrol by setting the Rigidbody2D velocity.
 * After a one-second pause it descends for 1.5 seconds with camera shake, stops, pauses another
 * second, then swings left and right. timer measures each phase and only runs while timeOutTimer
 * is zero or below.
 */
using UnityEngine;

public class Boss1MovementScript : MonoBehaviour
{
    private Rigidbody2D rb2d;
    float timer;
    bool introMovement;
    public float speed;
    bool directionLeft = true;
    float timeOutTimer = 1f;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        timer = 1.5f;
        introMovement = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timeOutTimer > 0)
        {
            timeOutTimer -= Time.deltaTime;
        }
        else
        {
            if (timer > 0 && introMovement == true)
            {
                rb2d.velocity = (Vector3.down) * speed + new Vector3(0, -1 * DataManager.instance.universalSpeed, 0);
                DataManager.instance.cameraShake = true;
            }
            else if (timer <= 0 && introMovement == true)
            {
                rb2d.velocity = (Vector3.down) * 0;
                introMovement = false;
                // The first swing lasts 1.1 seconds and later ones 2.2 seconds. While
                // universalSpeed stays fixed, the boss therefore moves half a swing left and then
                // sweeps back and forth around the point where it stopped.
                timer = 1.1f;
                speed = 0.25f;
                DataManager.instance.cameraShake = false;
                timeOutTimer = 1f;
            }
        }
      

       if(timeOutTimer <= 0)
        {
            if (timer > 0 && introMovement == false && directionLeft == true)
            {
                // The velocity is universalSpeed*(1+speed) in the chosen direction; with speed
                // 0.25 that is 1.25 times universalSpeed.
                rb2d.velocity = (Vector3.left) * speed * DataManager.instance.universalSpeed + new Vector3(-DataManager.instance.universalSpeed, 0, 0);
            }
            else if (timer > 0 && introMovement == false && directionLeft == false)
            {
                rb2d.velocity = (Vector3.right) * speed * DataManager.instance.universalSpeed + new Vector3(DataManager.instance.universalSpeed, 0, 0);
            }
            else if (timer <= 0 && introMovement == false)
            {
                directionLeft = !directionLeft;
                timer = 2.2f;
            }
        }
       

        if (timeOutTimer <= 0)
        {
            timer -= Time.deltaTime;
        }
        


    }
}
