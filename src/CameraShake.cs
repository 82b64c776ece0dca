using UnityEngine;

/// <summary>
/// Shakes the camera around where it started while DataManager.cameraShake is on, as during
/// Boss1's entrance, and puts it back when the flag clears.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeAmount = 0.1f;
    private Vector3 restPosition;

    void Start()
    {
        restPosition = transform.position;
    }

    void Update()
    {
        if (DataManager.instance.cameraShake)
        {
            transform.position = restPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
        }
        else
        {
            transform.position = restPosition;
        }
    }
}
