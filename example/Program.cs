// The start: does the host's part for both parts in one scene. It builds the scene as a user would
// in the editor, enters play mode, runs a few frames and prints what happened.
using System;
using System.Linq;
using GameFlow;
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

		// GameFlow: a program that adds to a score every frame and logs it, and one that moves Enemy A
		// to the player in 0.1 s, so that its blip moves on the radar.
		Variable score = player.AddComponent<Variable>();
		score.id = "Score";
		score.dataType = DataType.Integer;
		player.AddComponent<OnUpdate>();
		Inspect(player.AddComponent<IncrementVariableValue>(), "_variable", score, "_intValue", 10);
		player.AddComponent<If>();
		Inspect(player.AddComponent<VariableValueCondition>(), "_variable", score, "_intValue", 30,
			"_comparison", VariableValueCondition.Comparison.IsGreaterThanOrEqualTo);
		Inspect(player.AddComponent<LogMessage>(), "_message", "Score {Score}: bonus!");
		near.AddComponent<OnStart>();
		Inspect(near.AddComponent<MoveTo>(), "_toTarget", player.transform, "_duration", 0.1f, "_easingType", EasingType.Linear);

		Host.EnterPlayMode();
		for (int frame = 1; frame <= 4; frame++)
		{
			GUI.drawCalls.Clear();
			Console.WriteLine("Frame " + frame + ":");
			Host.Frame();
			Console.WriteLine("  score " + score.intValue + ", " + near.name + " at " + near.transform.position);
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

	/// <summary>Sets fields by name, as the inspector does.</summary>
	private static void Inspect(object component, params object[] fields)
	{
		for (int i = 0; i < fields.Length; i += 2)
		{
			Host.SetField(component, (string)fields[i], fields[i + 1]);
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
