using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {
        // Camera.current can be null outside camera rendering, so the turn is skipped then.
        if (Camera.current == null)
            return;

        // Keeps this object's own height so it turns only about the vertical axis without tilting.
        transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
    }
}
