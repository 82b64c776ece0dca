using UnityEngine;

/// <summary>
/// Rainbow shot counterpart, with a single burst for every enemy hit.
/// </summary>
public class BulletRainBowParticle : MonoBehaviour
{
    public ParticleSystem impactParticleBurstRainBow;
    
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            GameObject _particle = Instantiate(impactParticleBurstRainBow, transform.position, Quaternion.identity).gameObject;
            _particle.GetComponent<ParticleSystem>().Play();
        }
    }
}
