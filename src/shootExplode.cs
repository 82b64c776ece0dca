using UnityEngine;

/// <summary>
/// Shot that travels until it reaches the player's height, then replaces itself with a circleBullet
/// at that spot.
/// </summary>
public class shootExplode : MonoBehaviour {
    public GameObject circleBullet;

    private Transform playerTransfrom;
    // Start is called before the first frame update
    void Start() {
        // If no object tagged Player exists at start, the shot never bursts.
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        if(playerObject != null) {
            playerTransfrom = playerObject.transform;
        }
    }

    // Update is called once per frame
    void Update() {
        if(playerTransfrom != null) {
            if(transform.position.y <= playerTransfrom.position.y) {
                Instantiate(circleBullet, transform.position, Quaternion.identity);
                Destroy(transform.gameObject);
            }
        }
    }
}
