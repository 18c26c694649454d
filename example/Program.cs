// The start: does the host's part for both parts in one scene. It builds the scene as a user would
// in the editor, enters play mode, runs a few frames and prints what happened.
using System;
using System.Linq;
using UnityEngine;
using WeldeVan.RadarBuilder2D;
using WeldeVan.RadarBuilder2D.Editor;

public static class Example
{
	public static void Main()
	{
		Host.NewScene();
		Screen.width = 1024;
		Screen.height = 768;

		// The player at the radar's center, and tagged objects around it.
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(10, 0, 10);
		GameObject near = Tagged("Enemy A", "Enemy", new Vector3(20, 0, 10));
		Tagged("Enemy B", "Enemy", new Vector3(10, 0, -20));
		Tagged("Enemy Far", "Enemy", new Vector3(200, 0, 10));
		Tagged("Pickup", "Pickup", new Vector3(0, 0, 30));

		// The radar, its design, center object and blip lists set as the inspector would.
		_2DRadar radar = new GameObject("Radar").AddComponent<_2DRadar>();
		radar._RadarDesign.RadarDiameter = 205;
		radar._RadarDesign.RadarZoom = 2;
		radar._RadarDesign.ShowRadar = true;
		radar._RadarDesign.action = RadarAction.None;
		radar._RadarDesign.radarPositioning = RadarPositioning.Snap;
		radar._RadarDesign.snapPosition = SnapPosition.TopRight;
		radar._RadarDesign.RadarTexture = Sprite("radar");
		radar._RadarCenterObject.PlayerTag = "Player";
		radar._RadarCenterObject.IsActive = true;
		radar._RadarCenterObject.playerBlipSize = 10;
		radar._RadarCenterObject.RadarCenterSprite = Sprite("player");
		radar._RadarBlips.Add(new TwoDimentionalRadarBlips { Tag = "Enemy", IsActive = true, icon = Sprite("enemy"), BlipSize = 8 });
		radar._RadarBlips.Add(new TwoDimentionalRadarBlips { Tag = "Pickup", IsActive = true, icon = Sprite("pickup"), BlipSize = 6, IsAlwaysShow = true });

		Host.EnterPlayMode();
		for (int frame = 1; frame <= 3; frame++)
		{
			GUI.drawCalls.Clear();
			Host.Frame();
			Console.WriteLine("Frame " + frame + ": " + near.name + " at " + near.transform.position);
			foreach (DrawCall call in GUI.drawCalls)
			{
				Console.WriteLine("  " + call);
			}
		}
		foreach (TwoDimentionalRadarBlips blips in radar._RadarBlips)
		{
			Console.WriteLine("Pinned " + blips.Tag + ": " + string.Join(" ", blips.HoldingPosition.Select(p => p.ToString())));
		}
	}

	private static GameObject Tagged(string name, string tag, Vector3 position)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		return go;
	}

	private static Sprite Sprite(string name)
	{
		return new Sprite(new Texture2D(1, 1, TextureFormat.RGBA32, false) { name = name });
	}
}
