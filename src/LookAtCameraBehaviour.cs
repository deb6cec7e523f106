using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {
        // Camera.main is null when no enabled camera is tagged MainCamera, so the turn is skipped then.
        if (Camera.main == null)
            return;

        // Keeps this object's own height so it turns only about the vertical axis without tilting.
        transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
    }
}
