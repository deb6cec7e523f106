using UnityEngine;

/// <summary>
/// Shows the main menu.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager> {

	public void StartMenu() {
		Instantiate(Resources.Load("Menus/MainMenu"), Vector3.zero, Quaternion.identity);
	}
}
