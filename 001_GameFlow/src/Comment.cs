/*
 * Stores a multi-line text note edited in the inspector; it defines no execution code of its own.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Adds a program comment as a text note. This is a no-op action.")]
	[Help("es", "Añade un comentario de programa como nota de texto. Esta acción no realiza operación.")]
	[AddComponentMenu("GameFlow/Actions/Comment")]
	
	public class Comment : Action, IExecutableInEditor
	{
		#region Serialized fields

		[SerializeField, TextArea(1, 1024)] private string	_text = "This is an editable comment.";

		#endregion
	}
}
