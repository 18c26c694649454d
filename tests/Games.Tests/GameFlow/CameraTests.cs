/*
 * Runs GameFlow camera, ray, render-setting, material and gizmo-drawing actions in small scenes
 * and checks the values they produce. MainCamera builds the camera the actions use, and Box and
 * Near come from PhysicsTests. Actions on an OnStart program run once at Play. Draw actions are
 * gathered into an OnDrawGizmos program, which runs on each frame that Play or Host.Frame plays,
 * and what it draws is read back from GUI.drawCalls. The screen is taken to be 1024 by 768 pixels,
 * as the checks on pixel widths and rects show.
 */
using System.Linq;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.PhysicsTests;
using static Games.Tests.Flow.Scene;
using Ray = GameFlow.Ray;

namespace Games.Tests.Flow
{
	public class CameraTests
	{
		/// <summary>
		/// The main camera, ten units behind the origin looking along +z.
		/// </summary>
		private static Camera MainCamera()
		{
			// The MainCamera tag is what Camera.main looks for, so actions that use the main
			// camera find this one.
			GameObject go = new GameObject("Main Camera");
			go.tag = "MainCamera";
			go.transform.position = new Vector3(0, 0, -10);
			return go.AddComponent<Camera>();
		}

		[Fact]
		public void AWorldPointProjectedToTheScreenComesBackOnTheColliderThere()
		{
			New();
			MainCamera();
			GameObject crate = Box("Crate", new Vector3(2, 1, 0));
			Variable screen = Var(crate, "Screen", DataType.Vector2);
			Variable world = Var(crate, "World", DataType.Vector3);
			crate.AddComponent<OnStart>();
			// The point (2, 1, -0.5) lies right of and above the camera's axis, so it projects
			// past the centre (512, 384) of the 1024 by 768 screen.
			Add<GetScreenPointFromWorldPoint>(crate, "_position", new Vector3(2, 1, -0.5f), "_output", screen);
			// The screen point is turned back into a world point, and the test expects the same
			// point on the crate's collider again.
			Add<GetWorldPointFromScreenPoint>(crate, "_positionVar", screen, "_output", world);

			Play();
			Assert.True(screen.vector2Value.x > 512 && screen.vector2Value.y > 384, screen.vector2Value.ToString());
			Near(new Vector3(2, 1, -0.5f), world.vector3Value);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ARayThroughAScreenOrViewportPointHitsWhatIsUnderIt(bool viewport)
		{
			New();
			Camera camera = MainCamera();
			// The camera draws only into the right half of the screen, so screen and viewport
			// coordinates differ here.
			camera.rect = new Rect(0.5f, 0, 0.5f, 1);
			// This box sits on the camera's axis, so the ray has to pick the box under the point
			// rather than any collider.
			Box("Crate", new Vector3(0, 0, 0));
			GameObject target = Box("Target", new Vector3(2, 1, 0));
			Vector3 point = camera.WorldToScreenPoint(new Vector3(2, 1, -0.5f));
			if (viewport)
			{
				// Viewport coordinates are relative to the camera rect: x is shifted by the rect's
				// 512-pixel start and divided by its 512 width, and y is divided by the full 768;
				// a screen x of 768 becomes 0.5.
				point = new Vector3((point.x - 512) / 512, point.y / 768, 0);
			}
			Variable seen = Var(target, "Seen", DataType.Object);
			Ray ray = Add<Ray>(target, "_length", 100f);
			target.AddComponent<OnStart>();
			// Origin and direction both come from the same point, read as a screen point or a
			// viewport point as the theory case chooses.
			Add<SetRayProperty>(target, "_ray", ray, "_property", SetRayProperty.Property.Origin, "_vector2Value", point,
				"_originType", viewport ? Ray.OriginType.ViewportPoint : Ray.OriginType.ScreenPoint);
			Add<SetRayProperty>(target, "_ray", ray, "_property", SetRayProperty.Property.Direction, "_vector2Value", point,
				"_directionType", viewport ? Ray.DirectionType.ViewportPoint : Ray.DirectionType.ScreenPoint);
			Add<GetFirstRaycastHit>(target, "_ray", ray, "_output", seen);

			Play();
			Assert.Equal("Target", seen.objectValue.name);
		}

		[Fact]
		public void GetCameraPropertyReadsThePixelSizeOfTheCameraRect()
		{
			New();
			Camera camera = MainCamera();
			// Half of the 1024-pixel width gives a PixelWidth of 512.
			camera.rect = new Rect(0, 0, 0.5f, 1);
			Variable width = Var(camera.gameObject, "Width", DataType.Float);
			camera.gameObject.AddComponent<OnStart>();
			Add<GetCameraProperty>(camera.gameObject, "_property", GetCameraProperty.Property.PixelWidth, "_output", width);

			Play();
			Assert.Equal(512f, width.floatValue);
		}

		[Fact]
		public void AnOnDrawGizmosProgramHoldsTheDrawActionsAndRunsWhenGizmosAreDrawn()
		{
			New();
			GameObject crate = Box("Crate", Vector3.zero);
			Variable count = Var(crate, "Count", DataType.Integer);
			DrawBounds draw = crate.AddComponent<DrawBounds>();
			Add<IncrementVariableValue>(crate, "_variable", count, "_intValue", 1);
			// Adding DrawBounds also added an OnDrawGizmos program as its container, and the
			// increment added after it went into the same program, hence two actions.
			OnDrawGizmos program = crate.GetComponent<OnDrawGizmos>();
			Assert.Same(program, draw.container);
			Assert.Equal(2, program.GetActions().Count);

			// Three frames of play run the gizmos program three times.
			Play(3);
			Assert.Equal(3, count.intValue);
		}

		/// <summary>
		/// The main camera and the render settings take values from fields and variables and give
		/// them back through their get actions; a material from a variable goes to a renderer.
		/// </summary>
		[Fact]
		public void CameraAndRenderPropertiesAreSetAndReadBackAndAMaterialIsSet()
		{
			New();
			GameObject go = MainCamera().gameObject;
			Variable flags = Var(go, "Flags", DataType.Enum, CameraClearFlags.SolidColor);
			Variable linear = Var(go, "Linear", DataType.Enum, FogMode.Linear);
			Material gold = new Material { name = "Gold" };
			Variable material = Var(go, "Material", DataType.Object, gold);
			Variable flagsRead = Var(go, "FlagsRead", DataType.Enum);
			Variable rect = Var(go, "Rect", DataType.Rect);
			Variable fov = Var(go, "Fov", DataType.Float);
			Variable fog = Var(go, "Fog", DataType.Toggle);
			Variable mode = Var(go, "Mode", DataType.Enum);
			MeshRenderer coin = new GameObject("Coin").AddComponent<MeshRenderer>();
			go.AddComponent<OnStart>();
			Add<SetCameraProperty>(go, "_property", SetCameraProperty.Property.ClearFlags, "_valueVar", flags);
			Add<SetCameraProperty>(go, "_property", SetCameraProperty.Property.FieldOfView, "_floatValue", 30f);
			// A pixel rect of 512 by 384 is read back as the normalised Rect (0, 0, 0.5, 0.5) of
			// the 1024 by 768 screen.
			Add<SetCameraProperty>(go, "_property", SetCameraProperty.Property.PixelRect, "_rectValue", new Rect(0, 0, 512, 384));
			Add<GetCameraProperty>(go, "_property", GetCameraProperty.Property.ClearFlags, "_output", flagsRead);
			Add<GetCameraProperty>(go, "_property", GetCameraProperty.Property.Rect, "_output", rect);
			Add<GetCameraProperty>(go, "_property", GetCameraProperty.Property.FieldOfView, "_output", fov);
			// With no fields set, SetRenderProperty is expected to switch fog on, and
			// GetRenderProperty with no _property is expected to read that back into the Toggle
			// variable.
			Add<SetRenderProperty>(go);
			Add<SetRenderProperty>(go, "_property", SetRenderProperty.Property.FogMode, "_valueVar", linear);
			Add<GetRenderProperty>(go, "_output", fog);
			Add<GetRenderProperty>(go, "_property", GetRenderProperty.Property.FogMode, "_output", mode);
			// The material comes from an Object variable and is expected to become the renderer's
			// shared material.
			Add<SetMaterial>(go, "_target", coin, "_materialVar", material);

			Play();
			Assert.Equal(CameraClearFlags.SolidColor, flagsRead.enumValue);
			Assert.Equal(new Rect(0, 0, 0.5f, 0.5f), rect.rectValue);
			Assert.Equal(30f, fov.floatValue);
			Assert.True(RenderSettings.fog && fog.boolValue);
			Assert.Equal(FogMode.Linear, mode.enumValue);
			Assert.Same(gold, coin.sharedMaterial);
		}

		/// <summary>
		/// The draw actions hold what to draw and in which colours: in the gizmos program they run
		/// without error and keep what Reset and the inspector gave them.
		/// </summary>
		[Fact]
		public void DrawActionsRunInTheGizmosProgramAndKeepTheirSettings()
		{
			New();
			GameObject rocket = Box("Rocket", Vector3.zero);
			Force force = rocket.AddComponent<Force>();
			Variable red = Var(rocket, "Red", DataType.Color, Color.red);
			Variable count = Var(rocket, "Count", DataType.Integer);
			// The first three actions of the gizmos program are the draw actions, in the order
			// they were added, with the increment after them.
			DrawBoundsFrame frame = Add<DrawBoundsFrame>(rocket, "_targetType", DrawBounds.TargetType.Collider);
			DrawCollider collider = Add<DrawCollider>(rocket, "_selectedColorVar", red);
			DrawForce arrow = Add<DrawForce>(rocket, "_unselectedColor", Color.green);
			Add<IncrementVariableValue>(rocket, "_variable", count, "_intValue", 1);
			Assert.Equal(new Action[] { frame, collider, arrow }, rocket.GetComponent<OnDrawGizmos>().GetActions().GetRange(0, 3));

			// Log collects what two frames of play write; an empty string means the draw actions
			// logged nothing.
			Assert.Equal("", Log(() => Play(2)));
			Assert.Equal(2, count.intValue);
			Assert.Equal(DrawBounds.TargetType.Collider, frame.targetType);
			// The frame's target is the Box's collider and its transform defaults to the rocket's
			// own; the collider action picks the same collider, and the arrow picks the Force on
			// the rocket.
			Assert.Same(rocket.GetComponent<BoxCollider>(), frame.target);
			Assert.Same(rocket.transform, frame.transform);
			Assert.Same(rocket.GetComponent<BoxCollider>(), collider.target);
			// Colours that were not given keep their defaults: white unselected for the collider,
			// and clear selected for the arrow.
			Assert.Equal(Color.red, collider.selectedColor);
			Assert.Equal(Color.white, collider.unselectedColor);
			Assert.Same(force, arrow.force);
			Assert.Equal(Color.clear, arrow.selectedColor);
			Assert.Equal(Color.green, arrow.unselectedColor);
		}

		/// <summary>
		/// A crate (a cube scaled by 2 at (1, 2, 3), its box collider pushed half a unit along z and
		/// two long) draws a rocket's transform box, its mesh box, the frame of its collider box,
		/// its collider read from a variable holding the crate, and the rocket's force (4 along y,
		/// scale 0.5, anchored at its middle), each in its unselected colour; once the crate is
		/// selected, the program draws them again in their selected colours.
		/// </summary>
		[Fact]
		public void DrawActionsDrawTheirGizmosInTheUnselectedAndThenTheSelectedColour()
		{
			New();
			GameObject crate = GameObject.CreatePrimitive(PrimitiveType.Cube);
			crate.transform.position = new Vector3(1, 2, 3);
			crate.transform.localScale = new Vector3(2, 2, 2);
			// Scaled by 2, the collider's centre offset (0, 0, 0.5) becomes one unit along z,
			// giving (1, 2, 4), and its size (1, 1, 2) becomes (2, 2, 4); the frame draws that box
			// flattened to a z size of 0.
			Set(crate.GetComponent<BoxCollider>(), "center", new Vector3(0, 0, 0.5f), "size", new Vector3(1, 1, 2));
			GameObject rocket = new GameObject("Rocket");
			rocket.transform.position = new Vector3(0, 0, -5);
			rocket.transform.localScale = new Vector3(1, 3, 1);
			// A force of 4 at scale 0.5 gives an arrow 2 long; anchored at its middle, it runs
			// from y -1 to 1 at the rocket's position.
			Force force = Add<Force>(rocket, "_direction", Vector3.up, "_magnitude", 4f, "_scale", 0.5f, "_anchor", Force.ForceAnchor.Middle);
			Variable target = Var(crate, "Target", DataType.Object, crate);
			Add<DrawBounds>(crate, "_transform", rocket.transform);
			// The mesh box is the cube's own, at (1, 2, 3) with size 2, while the first DrawBounds
			// boxes the rocket transform at (0, 0, -5) with its scale (1, 3, 1) as size.
			Add<DrawBounds>(crate, "_targetType", DrawBounds.TargetType.Mesh);
			Add<DrawBoundsFrame>(crate, "_targetType", DrawBounds.TargetType.Collider);
			Add<DrawCollider>(crate, "_colliderVar", target);
			Add<DrawForce>(crate, "_force", force, "_selectedColor", Color.red);
			string[] shapes =
			{
				"Gizmos.DrawWireCube center (0.0, 0.0, -5.0) size (1.0, 3.0, 1.0) ",
				"Gizmos.DrawWireCube center (1.0, 2.0, 3.0) size (2.0, 2.0, 2.0) ",
				"Gizmos.DrawWireCube center (1.0, 2.0, 4.0) size (2.0, 2.0, 0.0) ",
				"Gizmos.DrawWireCube center (1.0, 2.0, 4.0) size (2.0, 2.0, 4.0) ",
				"Gizmos.DrawLine from (0.0, -1.0, -5.0) to (0.0, 1.0, -5.0) "
			};
			Color[] unselected = { new Color(1, 1, 0, 0.25f), new Color(1, 1, 0, 0.25f), new Color(1, 1, 0, 0.25f), Color.white, Color.white };
			Color[] selected = { new Color(1, 1, 0, 0.75f), new Color(1, 1, 0, 0.75f), new Color(1, 1, 0, 0.75f), Color.clear, Color.red };
			// Each expected call is the shape text followed by the colour it is drawn in.
			string[] drawn = shapes.Select((shape, i) => shape + unselected[i]).ToArray();

			Play();
			Assert.Equal(drawn, GUI.drawCalls.Select(call => call.ToString()));

			GUI.drawCalls.Clear();
			// After selection, one frame draws the unselected pass and then the selected pass, ten
			// calls in all; the yellow alpha goes from 0.25 to 0.75.
			Host.selection.Add(crate);
			Host.Frame();
			Assert.Equal(drawn.Concat(shapes.Select((shape, i) => shape + selected[i])), GUI.drawCalls.Select(call => call.ToString()));
		}
	}
}
