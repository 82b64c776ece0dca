/*
 * Moves eight projectile objects outward in fixed directions each frame, then destroys the object
 * carrying this script about two seconds later.
 */
using UnityEngine;

public class CircleShoot : MonoBehaviour
{
    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject bullet3;
    public GameObject bullet4;
    public GameObject bullet5;
    public GameObject bullet6;
    public GameObject bullet7;
    public GameObject bullet8;
    float timer = 2.0f;

    /// <summary>
    /// Offsets are added once per frame and not scaled by Time.deltaTime, so distance per second
    /// follows the frame rate. Diagonal steps of (0.05, 0.05) have a length of about 0.0707, close
    /// to the 0.07 axis steps. The eight bullets therefore spread as a roughly even ring, going
    /// counterclockwise from bullet1 heading northeast to bullet8 heading east.
    /// </summary>
    void Update()
    {
        // Null checks skip any bullet that is already destroyed or left unassigned.
        if (bullet1 != null)
        {
            bullet1.transform.position += new Vector3(0.05f, 0.05f, 0.0f);
        }

        if (bullet2 != null)
        {
            bullet2.transform.position += new Vector3(0.0f, 0.07f, 0.0f);
        }

        if (bullet3 != null)
        {
            bullet3.transform.position += new Vector3(-0.05f, 0.05f, 0.0f);
        }

        if (bullet4 != null)
        {
            bullet4.transform.position += new Vector3(-0.07f, 0.0f, 0.0f);
        }

        if (bullet5 != null)
        {
            bullet5.transform.position += new Vector3(-0.05f, -0.05f, 0.0f);
        }
        
        if (bullet6 != null)
        {
            bullet6.transform.position += new Vector3(0.0f, -0.07f, 0.0f);
        }

        if (bullet7 != null)
        {
            bullet7.transform.position += new Vector3(0.05f, -0.05f, 0.0f);
        }

        if (bullet8 != null)
        {
            bullet8.transform.position += new Vector3(0.07f, 0.0f, 0.0f);
        }

        

        // The check runs before the decrement, so destruction happens on the first frame after the
        // timer drops below zero.
        if(timer < 0.0f)
        {
            Destroy(gameObject);
        }

        timer -= Time.deltaTime;
    }
}
