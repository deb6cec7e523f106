/*
 * Deactivates the object tagged Hud when hidehud runs; Start and Update are empty.
 */
using UnityEngine;

public class HideHud : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void hidehud()
	{
		GameObject.FindGameObjectWithTag("Hud").gameObject.SetActive(false);
	}
}
