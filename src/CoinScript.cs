using UnityEngine;

/// <summary>
/// A dropped coin: EnemyMovementScript makes it fall at the enemies' speed, the coin magnet pulls
/// it to the ship, and touching the ship banks it.
/// </summary>
public class CoinScript : MonoBehaviour
{
    public float magnetSpeed = 10f;
    private GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        // Moves faster than the fall, so a magnetised coin reaches the ship from anywhere.
        if (DataManager.instance.coinMagnet && player != null)
        {
            transform.position += (player.transform.position - transform.position).normalized * magnetSpeed * Time.deltaTime;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            DataManager.instance.coins += 1;
            Destroy(transform.gameObject);
        }
    }
}
