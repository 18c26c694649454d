using UnityEngine;

namespace GameFlow
{
	/// Moves the specified object to match the position of another object.
	/// <summary>
	/// Mueve hasta otro objeto.
	/// </summary>
	/// <para>Mueve el objeto especificado hasta que su posición alcance la de otro objeto.</para>
	[AddComponentMenu("GameFlow/Actions/Move To")]
	[Help("en", "Moves the specified object to match the position of another object.")]
	[Help("es", "Mueve el objeto especificado hasta que su posición alcance la de otro objeto.")]
	public class MoveTo : Move
	{}
}
