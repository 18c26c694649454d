/*
 * Sets up the radar scene shared by the radar tests and reads back what it draws. Build points the
 * radar's center object at the Player tag and snaps the radar to the top right. Sprite names each
 * texture so that Drawn can pick the host's recorded draw calls by that name.
 */
using System.Linq;
using UnityEngine;
using WeldeVan.RadarBuilder2D;
using WeldeVan.RadarBuilder2D.Editor;

namespace Games.Tests.Radar
{
	/// <summary>The example's radar scene: a player at (10, 0, 10) and a radar of 205 pixels at zoom 2.</summary>
	public static class RadarScene
	{
		public static _2DRadar Build(RadarAction action = RadarAction.None, RadarPositioning positioning = RadarPositioning.Snap)
		{
			Host.NewScene();
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.transform.position = new Vector3(10, 0, 10);
			_2DRadar radar = new GameObject("Radar").AddComponent<_2DRadar>();
			RadarDesign d = radar._RadarDesign;
			d.RadarDiameter = 205;
			d.RadarZoom = 2;
			d.ShowRadar = true;
			d.action = action;
			d.radarPositioning = positioning;
			d.snapPosition = SnapPosition.TopRight;
			d.RadarTexture = Sprite("radar");
			radar._RadarCenterObject.PlayerTag = "Player";
			radar._RadarCenterObject.IsActive = true;
			radar._RadarCenterObject.playerBlipSize = 10;
			return radar;
		}

		public static GameObject Tagged(string name, string tag, Vector3 position)
		{
			GameObject go = new GameObject(name) { tag = tag };
			go.transform.position = position;
			return go;
		}

		public static Sprite Sprite(string name)
		{
			return new Sprite(new Texture2D(1, 1, TextureFormat.RGBA32, false) { name = name });
		}

		public static DrawCall[] Drawn(string texture)
		{
			// Several sprites can share a texture name, such as one icon used for many blips, and
			// all of their draws are returned together.
			return GUI.drawCalls.Where(c => c.texture.name == texture).ToArray();
		}

		public static void Frames(int count)
		{
			// The record is cleared first, so Drawn afterwards sees only the draws from these
			// frames.
			GUI.drawCalls.Clear();
			Host.Frames(count);
		}
	}
}
