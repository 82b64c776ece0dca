/*
 * Spawns one bullet at bulletPos, rotated 90 degrees about Z, each time its countdown reaches
 * zero, then resets the countdown to the shared shootingspeed. Rainbow mode takes priority in
 * choosing the prefab, then blackOrWhiteMode; otherwise bulletB is used.
 */
using UnityEngine;

public class MiniShipShooting : MonoBehaviour
{
    public GameObject bulletB;
    public GameObject bulletW;
    public GameObject bulletR;
    public Transform bulletPos;
    private float shootingInterval;
    void Update()
    {
        if (shootingInterval <= 0 && DataManager.instance.rainbowMode)
        {
            Instantiate(bulletR, bulletPos.position, Quaternion.Euler(0, 0, 90));
            shootingInterval = DataManager.instance.shootingspeed;
        } else if (shootingInterval <= 0 && DataManager.instance.blackOrWhiteMode)
        {
            Instantiate(bulletW, bulletPos.position, Quaternion.Euler(0, 0, 90));
            shootingInterval = DataManager.instance.shootingspeed;
        }
        else if (shootingInterval <= 0 && !DataManager.instance.blackOrWhiteMode)
        {
            Instantiate(bulletB, bulletPos.position, Quaternion.Euler(0, 0, 90));
            shootingInterval = DataManager.instance.shootingspeed;
        }
        // The reset overwrites any overshoot below zero, so a long frame still fires only one
        // bullet.
        shootingInterval -= Time.deltaTime;
    }
}
