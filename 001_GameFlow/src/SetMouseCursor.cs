/*
 * Changes the mouse cursor when the action executes. Texture mode passes the resolved texture and
 * hotspot to Cursor.SetCursor. Default mode passes a null texture, which restores the system
 * cursor.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("es", "Cambia el puntero del ratón a la textura especificada.")]
	[Help("en", "Changes the mouse cursor to the specified texture.")]
	[AddComponentMenu("GameFlow/Actions/Set Mouse Cursor")]
	public class SetMouseCursor : GameFlow.Action
	{
		public enum CursorType
		{
			Texture,
			Default
		}

		[SerializeField]
		private CursorType _cursorType;
		[SerializeField]
		private Texture2D _texture;
		[SerializeField]
		public Variable _textureVar;
		/// <summary>
		/// The hotspot is the pixel offset from the texture's top-left corner that acts as the
		/// click point.
		/// </summary>
		[SerializeField]
		private Vector2 _hotspot;
		[SerializeField]
		public Variable _hotspotVar;

		public override void Execute()
		{
			Execute(_cursorType != CursorType.Texture ? null : _textureVar.GetValue(_texture) as Texture2D,
			        _hotspotVar.GetValue(_hotspot));
		}

		public static void Execute(Texture2D texture, Vector2 hotspot)
		{
			Cursor.SetCursor(texture, hotspot, CursorMode.Auto);
			Cursor.SetCursor(texture, hotspot, CursorMode.Auto);
		}
	}
}
