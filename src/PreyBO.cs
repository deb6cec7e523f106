using UnityEngine;

/// <summary>
/// What is kept of a prey to respawn it.
/// </summary>
public class PreyBO {

	public int animalID;
	public Vector3 animalPosition;
	public Quaternion animalRotation;
}
