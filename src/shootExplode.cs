using UnityEngine;

/// <summary>
/// Shot that travels until it reaches the player's height, then replaces itself with a circleBullet
/// at that spot.
/// </summary>
public class shootExplode : MonoBehaviour {
    public GameObject circleBullet;

    private Transform playerTransform;
    // Start is called before the first frame update
    void Start() {
        // If no object tagged Player exists at start, the shot never bursts.
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        if(playerObject != null) {
            playerTransform = playerObject.transform;
        }
    }

    // Update is called once per frame
    void Update() {
        if(playerTransform != null) {
            if(transform.position.y <= playerTransform.position.y) {
                Instantiate(circleBullet, transform.position, Quaternion.identity);
                Destroy(transform.gameObject);
            }
        }
    }
}
