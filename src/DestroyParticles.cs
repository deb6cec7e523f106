using UnityEngine;

/// <summary>
/// Destroys a finished particle effect together with its parent, so the holder object does not
/// linger once the particles stop.
/// </summary>
public class DestroyParticles : MonoBehaviour {

	// Update is called once per frame
	void LateUpdate () {
		if (!particleSystem.IsAlive())
		{
			if(null != transform.parent) 
			{
				Destroy(transform.parent.gameObject);
			}
			else
			{
				Destroy(gameObject);
			}

		}
	}
}
