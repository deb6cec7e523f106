/*
 * Shows this object's mesh only while the tagged player is within 10 units, finds the player again
 * if the reference is lost, and changes the renderer only when its state has to flip.
 */
using UnityEngine;

public class HighlightCircleController : MonoBehaviour {

	private GameObject player;
	private MeshRenderer meshRenderer;
	private float detectionRange;
	
	// Initializing variables
	void Start () {
		player = GameObject.FindWithTag("Player");
		meshRenderer = GetComponent<MeshRenderer>();
		meshRenderer.enabled = false;
		detectionRange = 10;
	}
	
	// Update is called once per frame
	void Update () {
		if(player == null) {
			player = GameObject.FindWithTag("Player");
		}
		if(Vector3.Distance(transform.position, player.transform.position) < detectionRange) {
			if(!meshRenderer.enabled) {
				meshRenderer.enabled = true;
			}
		}
		else if(meshRenderer.enabled) {
			meshRenderer.enabled = false;
		}
	}
}
