/*
 * When the first touch begins, a "Single Joystick" prefab is loaded from Resources and placed at
 * that touch's screen pixel coordinates, used directly as world x and y. When the touch ends, one
 * object tagged "Single Joystick" is destroyed if found.
 */
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.touchCount > 0) 
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Debug.LogError("Position of joystick = "+Input.GetTouch(0).position);

				Instantiate (Resources.Load ("Single Joystick"), new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 0), Quaternion.identity);
			}
		}
		
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Debug.LogError("destroy the joystick ");
		
				GameObject deJoy = GameObject.FindGameObjectWithTag("Single Joystick");
				if(deJoy != null) 
				{
					Destroy(deJoy.gameObject);
				}	
			} 
		}
	}
}
