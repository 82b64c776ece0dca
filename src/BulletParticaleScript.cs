/*
 * Spawns and plays an impact burst where the bullet touches an object tagged Enemy, choosing the
 * blue or pink effect by isBlue.
 */
using UnityEngine;

public class BulletParticaleScript : MonoBehaviour
{
    /// <summary>
    /// Defaults to blue; set it false for pink bullets.
    /// </summary>
    public bool isBlue = true;
    public ParticleSystem impactParticleBurstPink;
    public ParticleSystem impactParticleBurstBlue;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            if(isBlue == true)
            {
                Instantiate(impactParticleBurstBlue, transform.position, Quaternion.identity).Play();
            }
            else
            {
                Instantiate(impactParticleBurstPink, transform.position, Quaternion.identity).Play();
            }
        }
    }
}
