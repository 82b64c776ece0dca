/*
 * Keeps the scrolling background endless: each Background object entering this trigger spawns a
 * new tile at y 65, and each one leaving it is destroyed.
 */
using UnityEngine;

public class backgroundSpawn : MonoBehaviour
{
    public GameObject background;

    /// <summary>
    /// Alternates new tiles between z -0.1 and 0 so neighbouring tiles sit at different depths.
    /// </summary>
    bool backorForward = true;
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Background")
        {
            if(backorForward)
            {
                Instantiate(background, new Vector3(0, 65, -0.1F), Quaternion.identity);
                backorForward = false;
            }
            else
            {
                Instantiate(background, new Vector3(0, 65, 0), Quaternion.identity);
                backorForward = true;
            }
        }
    }
    void OnTriggerExit2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Background")
        {
            Destroy (other.gameObject);
        }
    }
}
