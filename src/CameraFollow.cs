using UnityEngine;

/// <summary>
/// Shakes the camera about where it stands for a short time, then sets it back there.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    float shakeDuration = 0.25f;
    float shakeDistance = 0.1f;
    float shakeTimer;
    float shakeAmount;
    Vector3 restPosition;

    // Update is called once per frame
    void Update()
    {
        if(shakeTimer > 0)
        {
            shakeTimer -= Time.deltaTime;
            Vector3 offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * (shakeDistance * shakeAmount);
            transform.position = shakeTimer > 0 ? restPosition + offset : restPosition;
        }
    }

    /// <summary>
    /// The amount scales the shake; a shake already running keeps its rest position.
    /// </summary>
    public void StartShake(float amount)
    {
        if(shakeTimer <= 0)
        {
            restPosition = transform.position;
        }
        shakeTimer = shakeDuration;
        shakeAmount = amount;
    }
}
