using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the records of the prey to respawn.
/// </summary>
public class SpawnManager : MonoBehaviour {

	public List<PreyBO> toSpawn = new List<PreyBO>();

	public void saveAnimalTransform(PreyBO prey) {
		toSpawn.Add(prey);
	}
}
