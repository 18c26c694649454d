using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Static class defining parsing utinlities
	/// </summary>
	public static class ParsingUtils
	{
		// Separators
		static char[] separators = { '|' };

		/// <summary>
		/// Transform the string in a parseable string
		/// </summary>
		/// <param name="s">S.</param>
		public static string ToParseable (this string s)
		{
			// Null and empty input both give an empty string, never null.
			if (s == null || s.Length == 0)
				return string.Empty;
			// Turns the ", " that Unity's ToString places between components into '|', so "(1.0,
			// 2.0)" becomes "(1.0|2.0)" and can be split by the parsers below.
			return s.Replace (", ", separators [0] + "");
		}

		/// <summary>
		/// Parses a string formated like xxx|yyy
		/// </summary>
		/// <returns>Vector2</returns>
		/// <param name="s">Unity Vector2 serialized to string</param>
		public static Vector2 ParseVector2 (string s)
		{
			// Expects text already passed through ToParseable; with plain ", " separators there is
			// one piece, which float.Parse can't read.
			string[] vs = s.Replace ("(", string.Empty).Replace (")", string.Empty).Split (separators);
			float x = 0f;
			// float.Parse follows the current culture, so "1.5" can fail where the decimal mark is
			// a comma.
			if (vs.Length >= 0)
				x = float.Parse (vs [0].Trim ());

			float y = 0f;
			// A Split result always has at least one element; a missing later piece, as in "(3)",
			// leaves its component zero.
			if (vs.Length > 1)
				y = float.Parse (vs [1].Trim ());

			return new Vector2 (x, y);
		}

		/// <summary>
		/// Parses a string formated like xxx|yyy|zzz
		/// </summary>
		/// <returns>The vector3.</returns>
		/// <param name="s">Unity Vector3 serialized to string</param>
		public static Vector3 ParseVector3 (string s)
		{
			string[] vs = s.Replace ("(", string.Empty).Replace (")", string.Empty).Split (separators);
			float x = 0f;
			if (vs.Length >= 0)
				x = float.Parse (vs [0].Trim ());

			float y = 0f;
			if (vs.Length > 1)
				y = float.Parse (vs [1].Trim ());

			float z = 0f;
			if (vs.Length > 2)
				z = float.Parse (vs [2].Trim ());

			return new Vector3 (x, y, z);
		}

		/// <summary>
		/// Parses a string formated like xxx|yyy|zzz|www
		/// </summary>
		/// <returns>Rect</returns>
		/// <param name="s">Unity Rect serialized to string</param>
		public static Rect ParseRect (string s)
		{
			// Unity writes a Rect as "(x:1.00, y:2.00, width:3.00, height:4.00)"; after
			// ToParseable and removing the labels, four numbers are left.
			string[] vs = s.Replace ("(x:", string.Empty).Replace ("y:", string.Empty).Replace ("width:", string.Empty).Replace ("height:", string.Empty).Replace (")", string.Empty).Split (separators);
			float x = 0f;
			if (vs.Length >= 0)
				x = float.Parse (vs [0].Trim ());

			float y = 0f;
			if (vs.Length > 1)
				y = float.Parse (vs [1].Trim ());

			float width = 0f;
			if (vs.Length > 2)
				width = float.Parse (vs [2].Trim ());

			float height = 0f;
			if (vs.Length > 3)
				height = float.Parse (vs [3].Trim ());

			return new Rect (x, y, width, height);
		}

		/// <summary>
		/// Parses a string formated like RGBA(xxx|yyy|zzz|www)
		/// </summary>
		/// <returns>Unity Color.</returns>
		/// <param name="s">Unity Color serialized to string</param>
		public static Color ParseColor (string s)
		{
			// Only the "RGBA(" prefix is removed, so any other prefix makes the first float.Parse
			// throw.
			string[] vs = s.Replace ("RGBA(", string.Empty).Replace (")", string.Empty).Split (separators);
			float x = 0f;
			if (vs.Length >= 0)
				x = float.Parse (vs [0].Trim ());

			float y = 0f;
			if (vs.Length > 1)
				y = float.Parse (vs [1].Trim ());

			float z = 0f;
			if (vs.Length > 2)
				z = float.Parse (vs [2].Trim ());

			float w = 0f;
			if (vs.Length > 3)
				w = float.Parse (vs [3].Trim ());

			return new Color (x, y, z, w);
		}
	}

}
