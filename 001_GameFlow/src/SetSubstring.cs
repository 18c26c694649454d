/*
 * Overwrites characters of the string held in a Variable, starting at a given index, without
 * changing the string's length. The instance Execute resolves the new text and index through their
 * Variables and hands off to the static Execute. An index outside the current string logs a
 * localized warning and leaves the variable alone.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>
	/// Sets a part of the string stored in the specified @GameFlow{Variable}.
	/// </summary>
	[HelpAttribute("en", "Sets a part of the string stored in the specified @GameFlow{Variable}.")]
	[HelpAttribute("es", "Modifica una parte de la cadena almacenada en la @GameFlow{Variable} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Set Substring")]
	public class SetSubstring : Action, IExecutableInEditor
	{
		/// <summary>
		/// Warning shared by all instances and logged for an out-of-range index.
		/// </summary>
		static LocalizedString invalidIndex = LocalizedString.Create()
			.Add("en", "Set Substring > Invalid Index.")
			.Add("es", "Set Substring > Índice no válido.");

		
		#pragma warning disable
		[SerializeField] string _newString;
		[SerializeField] Variable _newStringVar;
		[SerializeField] int _atIndex;
		[SerializeField] Variable _atIndexVar;
		[SerializeField] Variable _variable;
		#pragma warning restore

		public override void Execute ()
		{
			Execute(_newStringVar.GetValue(_newString), _atIndexVar.GetValue(_atIndex), _variable, container);
		}

		public static void Execute(string newString, int atIndex, Variable variable, UnityEngine.Object context = null)
		{
			if (variable == null) {
				return;
			}
			string currentString = variable.GetValue(string.Empty);

			// An empty current string fails this check for every index.
			if (atIndex < 0 || atIndex >= currentString.Length) {
				Log.Warning(invalidIndex, context);
				return;
			}

			// Clips the replacement so it never runs past the end. For example, "HELLO" at index 3
			// with "XYZ" gives length 2, so the result is "HELXY".
			int length = (atIndex + newString.Length) > currentString.Length ? currentString.Length - atIndex : newString.Length;

			string result = currentString.Remove(atIndex, length);
			result = result.Insert(atIndex, newString.Substring(0, length));

			variable.SetValue(result);
		}
	}
}
