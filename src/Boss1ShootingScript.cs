/*
 * Fires volleys from the boss's four guns on a countdown and speeds them up as guns are destroyed.
 * Each volley spawns bulletB from every gun still present and counts a missing gun once in
 * numberOfGunsActive. When no guns are left, it fires bulletP from the middle of the boss instead.
 * The next interval is then chosen from the number of guns remaining.
 */
using UnityEngine;

public class Boss1ShootingScript : MonoBehaviour
{
    public GameObject bulletB;
    public GameObject bulletP;

    public Transform bulletPosLeft;
    public Transform bulletPosRight;
    public Transform bulletPosLeftBack;
    public Transform bulletPosRightBack;
    public Transform bulletPosMiddleBoss;

    public GameObject rightGun;
    public GameObject leftGun;
    public GameObject rightGunBack;
    public GameObject leftGunBack;

    /// <summary>
    /// The first volley comes 3.5 seconds after the object starts.
    /// </summary>
    float shootingInterval = 3.5f;
    int numberOfGunsActive = 4;
    /// <summary>
    /// One flag per gun ensures each destroyed gun lowers numberOfGunsActive by exactly one, even
    /// though the null check repeats on every volley.
    /// </summary>
    bool rightGunActive = true;
    bool leftGunActive = true;
    bool rightBackGunActive = true;
    bool leftBackGunActive = true;

    void Update()
    {
        if (shootingInterval <= 0)
        {
               
            // A destroyed Unity object compares equal to null, so a gun that has been shot away
            // stops firing here.
            if (rightGun != null)
            {
                Instantiate(bulletB, bulletPosRight.position, Quaternion.identity);
            }
            else
            {
                if (rightGunActive == true)
                {
                    rightGunActive = false;
                    numberOfGunsActive = numberOfGunsActive - 1;
                }
            }
            if (rightGunBack != null)
            {
                Instantiate(bulletB, bulletPosRightBack.position, Quaternion.identity);
            }
            else
            {
                if (rightBackGunActive == true)
                {
                    rightBackGunActive = false;
                    numberOfGunsActive = numberOfGunsActive - 1;
                }
            }


            if (leftGun != null)
            {
                Instantiate(bulletB, bulletPosLeft.position, Quaternion.identity);
            }
            else
            {
                if (leftGunActive == true)
                {
                    leftGunActive = false;
                    numberOfGunsActive = numberOfGunsActive - 1;
                }
            }
            if (leftGunBack != null)
            {
                Instantiate(bulletB, bulletPosLeftBack.position, Quaternion.identity);
            }
            else
            {
                if (leftBackGunActive == true)
                {
                    leftBackGunActive = false;
                    numberOfGunsActive = numberOfGunsActive - 1;
                }
            }



            if (rightGun == null && leftGun == null && rightGunBack == null && leftGunBack == null)
            {
                Instantiate(bulletP, bulletPosMiddleBoss.position, Quaternion.identity);
            }

            // With four guns a volley comes every 1.2 seconds, falling to 0.6 with one left; once
            // all are gone the middle shot comes every 1.5 seconds. The count used here already
            // includes any guns found missing during this volley.
            if(numberOfGunsActive == 4)
            {
                shootingInterval = 1.2f;
            }else if (numberOfGunsActive == 3)
            {
                shootingInterval = 1f;
            } else if(numberOfGunsActive == 2)
            {
                shootingInterval = 0.8f;
            }else if(numberOfGunsActive == 1)
            {
                shootingInterval = 0.6f;
            }else if(numberOfGunsActive == 0)
            {
                shootingInterval = 1.5f;
            }


        }
            // The reset values replace the countdown, so any time it went below zero is dropped
            // rather than carried into the next interval.
            shootingInterval -= Time.deltaTime;
    }
}
