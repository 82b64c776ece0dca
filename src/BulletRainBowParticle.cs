/*
 * Spawns and plays the rainbow impact burst at the bullet's position whenever it touches an object
 * tagged Enemy.
 */
using UnityEngine;

public class BulletRainBowParticle : MonoBehaviour
{
    public ParticleSystem impactParticleBurstRainBow;
    
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            Instantiate(impactParticleBurstRainBow, transform.position, Quaternion.identity).Play();
        }
    }
}
