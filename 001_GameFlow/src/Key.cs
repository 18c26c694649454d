using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A key of the keyboard, read from the engine's input.
	/// </summary>
	[AddComponentMenu("GameFlow/Tools/Key")]
	[Help("en", "Defines a key of the keyboard.")]
	[Help("es", "Define una tecla del teclado.")]
	public class Key : Block, ITool
	{
		[SerializeField]
		private KeyCode _keyCode;

		/// <summary>
		/// Whether the key is held, the frame it was pressed included.
		/// </summary>
		public bool isDown
		{
			get { return Input.GetKey(_keyCode); }
		}

		/// <summary>
		/// Whether the key was pressed in this frame.
		/// </summary>
		public bool justDown
		{
			get { return Input.GetKeyDown(_keyCode); }
		}

		/// <summary>
		/// Whether the key was released in this frame.
		/// </summary>
		public bool justUp
		{
			get { return Input.GetKeyUp(_keyCode); }
		}
	}
}
