/*
 * Turns this object every frame to face the MainCamera-tagged object, which is looked up once in
 * Start.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;

    private void Start()
    {
        Target = GameObject.FindWithTag("MainCamera").transform;
    }

    private void Update()
    {
        if (Target != null)
            transform.LookAt(Target);
    }
}
