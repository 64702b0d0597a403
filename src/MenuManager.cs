using UnityEngine;

public class MenuManager : SingeltonBase<MenuManager>
{
	public GameObject[] menus;

	/// <summary>
	/// Hides the menu shown and shows the one after it.
	/// </summary>
	public void SwitchNextMenu()
	{
		int shown = System.Array.FindIndex(menus, m => m.activeSelf);
		menus[shown].SetActive(false);
		menus[shown + 1].SetActive(true);
	}
}
