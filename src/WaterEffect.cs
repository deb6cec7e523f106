using UnityEngine;

/// <summary>
/// Spawns a one-off steam burst when the player touches this water object.
/// </summary>
public class WaterEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision collision){
		if(collision.collider.gameObject.tag == "Player"){
			// SprayPos is destroyed once the burst spawns, so later contacts find null and spawn
			// nothing more.
			if(transform.Find("SprayPos")!=null){
			    GameObject spray=(GameObject)Instantiate (Resources.Load("SteamSpray"), transform.Find("SprayPos").position, Quaternion.identity);
			    Destroy(transform.Find("SprayPos").gameObject);
			    // The spawned spray is cleaned up after 5 seconds.
			    Destroy(spray,5);
			}
		}
	}
}
