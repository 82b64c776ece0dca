/*
 * Fires the player's volley whenever its countdown reaches zero. The main bullet always comes from
 * bulletPos, and the shared numberOfBullets decides how many of the four extra spawn points also
 * fire, from none up to all four. The prefab follows the shared mode flags: bulletR in rainbow
 * mode, bulletW when blackOrWhiteMode is set, and bulletB otherwise. After a volley, the countdown
 * is reset to shootingspeed and then reduced by frame time on every frame.
 */
using UnityEngine;

public class PlayerShootingScript : MonoBehaviour
{
    public GameObject bulletB;
    public GameObject bulletW;
    public GameObject bulletR;
    public Transform bulletPos;
    /// <summary>
    /// Extra points are used in order, so a count of n fires from extraBullet1 through the nth
    /// point. A point beyond the current count is never read.
    /// </summary>
    public Transform extraBullet1;
    public Transform extraBullet2;
    public Transform extraBullet3;
    public Transform extraBullet4;
    /// <summary>
    /// Starts at zero, so the first volley fires on the first frame.
    /// </summary>
    private float shootingInterval;
    void Update()
    {
        // Rainbow mode is tested first, so it overrides whatever colour blackOrWhiteMode selects.
        if (shootingInterval <= 0 && DataManager.instance.rainbowMode)
        {
            Instantiate(bulletR, bulletPos.position, Quaternion.Euler(0, 0, 90));
            // A count outside 1 to 4, such as 0 or 5, matches no branch and fires only the main
            // bullet.
            if (DataManager.instance.numberOfBullets == 1)
            {
                Instantiate(bulletR, extraBullet1.position, Quaternion.Euler(0, 0, 90));
            } else if (DataManager.instance.numberOfBullets == 2)
            {
                Instantiate(bulletR, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletR, extraBullet2.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 3)
            {
                Instantiate(bulletR, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletR, extraBullet2.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletR, extraBullet3.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 4)
            {
                Instantiate(bulletR, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletR, extraBullet2.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletR, extraBullet3.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletR, extraBullet4.position, Quaternion.Euler(0, 0, 90));
            }
            // Example: with shootingspeed 0.25 and 0.1 second frames, the countdown ends this
            // frame at 0.15, then falls to 0.05 and then to -0.05. The next volley therefore comes
            // three frames later.
            shootingInterval = DataManager.instance.shootingspeed;

        }else if (shootingInterval <= 0 && DataManager.instance.blackOrWhiteMode)
        {
            // Same volley layout as the rainbow branch, using the bulletW prefab.
            Instantiate(bulletW, bulletPos.position, Quaternion.Euler(0, 0, 90));
            if (DataManager.instance.numberOfBullets == 1)
            {
                Instantiate(bulletW, extraBullet1.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 2)
            {
                Instantiate(bulletW, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletW, extraBullet2.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 3)
            {
                Instantiate(bulletW, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletW, extraBullet2.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletW, extraBullet3.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 4)
            {
                Instantiate(bulletW, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletW, extraBullet2.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletW, extraBullet3.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletW, extraBullet4.position, Quaternion.Euler(0, 0, 90));
            }
            shootingInterval = DataManager.instance.shootingspeed;
        }
        else if (shootingInterval <= 0 && !DataManager.instance.blackOrWhiteMode)
        {
            // Reached whenever neither mode flag is set, since the blackOrWhiteMode test above has
            // already failed.
            Instantiate(bulletB, bulletPos.position, Quaternion.Euler(0, 0, 90));
            if (DataManager.instance.numberOfBullets == 1)
            {
                Instantiate(bulletB, extraBullet1.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 2)
            {
                Instantiate(bulletB, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletB, extraBullet2.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 3)
            {
                Instantiate(bulletB, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletB, extraBullet2.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletB, extraBullet3.position, Quaternion.Euler(0, 0, 90));
            }
            else if (DataManager.instance.numberOfBullets == 4)
            {
                Instantiate(bulletB, extraBullet1.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletB, extraBullet2.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletB, extraBullet3.position, Quaternion.Euler(0, 0, 90));
                Instantiate(bulletB, extraBullet4.position, Quaternion.Euler(0, 0, 90));
            }
            shootingInterval = DataManager.instance.shootingspeed;
        }
        // This also runs on the frame a volley fires, so the fresh countdown is already reduced by
        // that frame's time.
        shootingInterval -= Time.deltaTime;
    }
}
