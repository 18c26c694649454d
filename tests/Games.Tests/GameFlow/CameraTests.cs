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
			Add<GetScreenPointFromWorldPoint>(crate, "_position", new Vector3(2, 1, -0.5f), "_output", screen);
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
			camera.rect = new Rect(0.5f, 0, 0.5f, 1);
			Box("Crate", new Vector3(0, 0, 0));
			GameObject target = Box("Target", new Vector3(2, 1, 0));
			Vector3 point = camera.WorldToScreenPoint(new Vector3(2, 1, -0.5f));
			if (viewport)
			{
				point = new Vector3((point.x - 512) / 512, point.y / 768, 0);
			}
			Variable seen = Var(target, "Seen", DataType.Object);
			Ray ray = Add<Ray>(target, "_length", 100f);
			target.AddComponent<OnStart>();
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
			OnDrawGizmos program = crate.GetComponent<OnDrawGizmos>();
			Assert.Same(program, draw.container);
			Assert.Equal(2, program.GetActions().Count);

			Play(3);
			Assert.Equal(3, count.intValue);
		}
	}
}
