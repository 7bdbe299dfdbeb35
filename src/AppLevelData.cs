using UnityEngine;

/// <summary>
/// Sizes shared by the menus, scaled to the screen.
/// </summary>
public static class AppLevelData
{
	public static int GetFontSize(int Ratio)
	{
		// The shorter screen side divided by the ratio, as SelectionMenu.GetFontSize computes it.
		return Mathf.Min(Screen.width, Screen.height) / Ratio;
	}
}
