using UnityEngine;

/// <summary>
/// The on-screen controller.
/// </summary>
public class ControlCanvas : MonoBehaviour
{
    public void DisableController()
    {
        gameObject.SetActive(false);
    }
}
