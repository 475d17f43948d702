using System.Collections.Generic;
using UnityEngine;

namespace Libs
{
	/// <summary>
	/// Colours written in scripts: a name (any case), "#RRGGBB" or bare "RRGGBB".
	/// </summary>
	public static class JColor
	{
		public static readonly Color WHITE = new Color(1f, 1f, 1f);

		private static readonly Dictionary<string, string> names = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
		{
			{ "white", "FFFFFF" }, { "black", "000000" }, { "gray", "808080" }, { "silver", "C0C0C0" }, { "red", "FF0000" },
		};

		/// <summary>
		/// White when the text is no colour.
		/// </summary>
		public static Color get(string name)
		{
			return get(name, WHITE);
		}

		public static Color get(string name, Color fallback)
		{
			if (name == null) return fallback;
			string hex = name.Trim();
			string named;
			if (names.TryGetValue(hex, out named)) hex = named;
			if (hex.StartsWith("#")) hex = hex.Substring(1);
			uint v;
			if (hex.Length != 6 || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out v)) return fallback;
			return new Color((v >> 16) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
		}
	}
}
