using UnityEngine;

namespace Config
{
	/// <summary>
	/// Colours of the menu: green for cash, yellow for gold, red for what the player lacks. The
	/// text tags are the same colours in NGUI's "[RRGGBB]" markup, closed by "[-]".
	/// </summary>
	public static class Menu
	{
		public static readonly Color GreenColor = new Color(0f, 1f, 0f, 1f);
		public static readonly Color DarkGreenColor = new Color(0f, 0.5f, 0f, 1f);
		public static readonly Color YellowColor = new Color(1f, 1f, 0f, 1f);
		public static readonly Color DarkYellowColor = new Color(0.5f, 0.5f, 0f, 1f);
		public static readonly Color RedColor = new Color(1f, 0f, 0f, 1f);
		public static readonly Color WhitColor = new Color(1f, 1f, 1f, 1f);

		public const string GreenColoredTextTag = "[00FF00]";
		public const string YellowColoredTextTag = "[FFFF00]";
	}
}
