/*
 * Spins the object by RotationAmount degrees per second, scaled by frame time.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour
{
    public Vector3 RotationAmount;

    private void Start()
    {

    }

    private void Update()
    {
        transform.Rotate(RotationAmount * Time.deltaTime);
    }
}
