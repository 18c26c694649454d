/*
 * Checks the GameFlow blocks that read and write Transform and RectTransform values. These include
 * per-axis setters and getters, masked and relative writes, random draws, eased motions,
 * following, copying and confining, distance and orbit placement, radial offsets, screen points
 * and default durations. Each test builds objects with the Scene helpers and runs the blocks in
 * OnStart, OnUpdate or OnLateUpdate programs. It then compares positions, angles and scales with
 * values worked by hand from the setup, through Near.
 */
using System.Collections.Generic;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class TransformComponentTests
	{
		// The parent is at (10, 0, 0) and scaled by 2, so world and local values differ.
		[Fact]
		public void ComponentSettersChangeOneAxisAndTheGettersReadItBack()
		{
			New();
			GameObject parent = new GameObject("Parent");
			parent.transform.position = new Vector3(10, 0, 0);
			parent.transform.localScale = new Vector3(2, 2, 2);
			GameObject go = new GameObject("Box");
			go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = new Vector3(1, 1, 1);
			Variable worldX = Var(go, "X", DataType.Float);
			Variable worldScale = Var(go, "Scale", DataType.Vector3);
			Variable localRotation = Var(go, "Local", DataType.Vector3);
			Variable rotation = Var(go, "Rotation", DataType.Vector3);
			go.AddComponent<OnStart>();
			// go starts at local (1, 1, 1), world (12, 2, 2). World x = 3 gives local x (3 - 10) /
			// 2 = -3.5.
			Add<SetPositionComponent>(go, "_component", Vector3Component.X, "_value", 3f);
			// Relative in Self space adds value times multiplier, 2 × 3 = 6, to local y: 1 + 6 =
			// 7.
			Add<SetPositionComponent>(go, "_component", Vector3Component.Y, "_space", Space.Self, "_relative", true,
				"_value", 2f, "_multiplier", 3f);
			Add<SetRotationComponent>(go, "_component", Vector3Component.Y, "_value", 90f);
			// Local x rotation gains 10 × 2 = 20.
			Add<SetRotationComponent>(go, "_component", Vector3Component.X, "_space", Space.Self, "_relative", true,
				"_value", 10f, "_multiplier", 2f);
			// The mask keeps only Z, so 30 is the one angle taken from this vector.
			Add<SetRotation>(go, "_rotation", new Vector3(5, 5, 30), "_mask", new Vector3(0, 0, 1));
			// Scale z becomes 1 + 0.5 × 2 = 2.
			Add<SetScaleComponent>(go, "_component", Vector3Component.Z, "_relative", true, "_value", 0.5f, "_multiplier", 2f);
			// Factor 3 on x alone leaves scale (3, 1, 2).
			Add<SetScale>(go, "_inputType", SetScale.ScaleInputType.Factor, "_factor", 3f, "_mask", new Vector3(1, 0, 0));
			// A bound variable wins over a Transform left in the field.
			Add<SetTransformProperty>(go, "_target", parent.transform, "_targetVar", Var(go, "Self", DataType.Object, go), "_property",
				SetTransformProperty.Property.LocalPositionZ, "_relative", true, "_value", 4f);
			// World x reads back as 10 + 2 × -3.5 = 3.
			Add<GetTransformProperty>(go, "_source", go.transform, "_property", GetTransformProperty.Property.WorldPositionX, "_output", worldX);
			Add<GetTransformProperty>(go, "_source", go.transform, "_property", GetTransformProperty.Property.WorldScale, "_output", worldScale);
			Add<GetTransformProperty>(go, "_source", go.transform, "_property", GetTransformProperty.Property.LocalRotation, "_output", localRotation);
			Add<GetRotation>(go, "_target", go.transform, "_output", rotation);

			Play();
			// Local z is 1 + 4 = 5, applied to go through its variable.
			Near(new Vector3(-3.5f, 7, 5), go.transform.localPosition);
			Assert.Equal(3, worldX.floatValue, 4);
			Near(new Vector3(3, 1, 2), go.transform.localScale);
			// Parent scale 2 times local (3, 1, 2).
			Near(new Vector3(6, 2, 4), worldScale.vector3Value);
			Near(new Vector3(20, 90, 30), localRotation.vector3Value);
			// The parent is not rotated, so world and local angles agree.
			Near(new Vector3(20, 90, 30), rotation.vector3Value);
		}

		// Every frame draws new values, always inside the ranges; axes left out of the mask keep theirs.
		[Fact]
		public void RandomSettersDrawInsideTheirRangesEveryFrame()
		{
			New();
			GameObject go = new GameObject("Dice");
			go.transform.position = new Vector3(0, 0, 7);
			Variable angles = Var(go, "Angles", DataType.Vector3);
			go.AddComponent<OnUpdate>();
			// Mask (1, 1, 0) leaves z at 7.
			Add<SetRandomPosition>(go, "_min", new Vector3(-1, 2, 0), "_max", new Vector3(1, 3, 0), "_mask", new Vector3(1, 1, 0));
			Add<SetRandomRotation>(go, "_min", new Vector3(0, 10, 0), "_max", new Vector3(0, 20, 0), "_space", Space.Self);
			Add<SetRandomScale>(go, "_min", new Vector3(1, 1, 1), "_max", new Vector3(2, 3, 4));
			Add<GetRandomRotation>(go, "_min", new Vector3(-30, 0, 0), "_max", new Vector3(30, 0, 0), "_output", angles);

			HashSet<float> seen = new HashSet<float>();
			Host.EnterPlayMode();
			for (int i = 0; i < 10; i++)
			{
				Host.Frame();
				Vector3 p = go.transform.position, r = go.transform.localEulerAngles, s = go.transform.localScale;
				Assert.InRange(p.x, -1, 1);
				Assert.InRange(p.y, 2, 3);
				Assert.Equal(7, p.z);
				Assert.InRange(r.y, 10 - 1e-3f, 20 + 1e-3f);
				// The rotation range is 0 on x, so x stays 0; the 1e-3 slack on y absorbs float
				// error in the Euler read-back.
				Assert.Equal(0, r.x, 3);
				Assert.InRange(s.x, 1, 2);
				Assert.InRange(s.z, 1, 4);
				Assert.InRange(angles.vector3Value.x, -30, 30);
				seen.Add(p.x);
			}
			// Ten distinct x values show a fresh draw each frame rather than one held value.
			Assert.Equal(10, seen.Count);
		}

		// Duration 0.04 s: halfway at the second frame, there at the third.
		[Fact]
		public void MoveRotateAndScaleEaseToVectorTargetsOverTheirDuration()
		{
			New();
			GameObject mover = new GameObject("Mover");
			mover.transform.position = new Vector3(1, 0, 0);
			mover.AddComponent<OnStart>();
			// Relative from (1, 0, 0), the target is (5, 0, 0).
			Add<Move>(mover, "_positionTargetType", Interpolate.TargetType.Vector3, "_relative", true,
				"_toPosition", new Vector3(4, 0, 0), "_duration", 0.04f, "_easingType", EasingType.Linear);
			GameObject rotator = new GameObject("Rotator");
			rotator.AddComponent<OnStart>();
			Add<Rotate>(rotator, "_rotationTargetType", Interpolate.TargetType.Vector3, "_toRotation", new Vector3(0, 90, 0),
				"_duration", 0.04f, "_easingType", EasingType.Linear);
			GameObject scaler = new GameObject("Scaler");
			scaler.AddComponent<OnStart>();
			Add<Scale>(scaler, "_scaleTargetType", Interpolate.TargetType.Vector3, "_toScale", new Vector3(3, 3, 3),
				"_duration", 0.04f, "_easingType", EasingType.Linear);

			Play(2);
			// Halfway: x 3, angle 45, and scale 2 on the way from 1 to 3.
			Near(new Vector3(3, 0, 0), mover.transform.position);
			Assert.Equal(45, rotator.transform.eulerAngles.y, 3);
			Near(new Vector3(2, 2, 2), scaler.transform.localScale);
			Host.Frame();
			Near(new Vector3(5, 0, 0), mover.transform.position);
			Assert.Equal(90, rotator.transform.eulerAngles.y, 3);
			Near(new Vector3(3, 3, 3), scaler.transform.localScale);
		}

		// Each random motion ends at a point drawn inside its range; rotation adds its draw to the start.
		[Fact]
		public void RandomMotionsEndInsideTheirRanges()
		{
			New();
			GameObject go = new GameObject("Fly");
			go.transform.eulerAngles = new Vector3(0, 30, 0);
			go.AddComponent<OnStart>();
			Add<MoveRandomly>(go, "_min", new Vector3(1, 1, 1), "_max", new Vector3(2, 2, 2), "_duration", 0.04f);
			// Added to the starting 30, a draw of 10 to 20 ends between 40 and 50.
			Add<RotateRandomly>(go, "_min", new Vector3(0, 10, 0), "_max", new Vector3(0, 20, 0), "_duration", 0.04f);
			Add<ScaleRandomly>(go, "_min", new Vector3(3, 3, 3), "_max", new Vector3(4, 4, 4), "_duration", 0.04f);

			Play(2);
			Vector3 p = go.transform.position;
			// Halfway from the origin to a point between 1 and 2, x lies strictly between 0 and 1.
			Assert.True(p.x > 0 && p.x < 1, "halfway, got " + p);
			Host.Frames(10);
			p = go.transform.position;
			Assert.InRange(p.x, 1, 2);
			Assert.InRange(p.z, 1, 2);
			Assert.InRange(go.transform.eulerAngles.y, 40 - 1e-3f, 50 + 1e-3f);
			Assert.InRange(go.transform.localScale.y, 3, 4);
		}

		// A relative move in Self space adds its offset to the child's local position.
		[Fact]
		public void RelativeMovesInSelfSpaceStartFromTheLocalPosition()
		{
			New();
			GameObject parent = new GameObject("Swarm");
			parent.transform.position = new Vector3(100, 0, 0);
			GameObject bee = new GameObject("Bee");
			bee.transform.SetParent(parent.transform, false);
			bee.AddComponent<OnStart>();
			// min and max are equal, so the draw is exactly (1, 1, 1).
			Add<MoveRandomly>(bee, "_min", Vector3.one, "_max", Vector3.one, "_relative", true, "_space", Space.Self, "_duration", 0.04f);
			GameObject wasp = new GameObject("Wasp");
			wasp.transform.SetParent(parent.transform, false);
			wasp.AddComponent<OnStart>();
			Add<Move>(wasp, "_positionTargetType", Interpolate.TargetType.Vector3, "_toPosition", Vector3.one, "_relative", true,
				"_space", Space.Self, "_duration", 0.04f);

			Play(5);
			// Local (0, 0, 0) + (1, 1, 1) under a parent at (100, 0, 0) gives world (101, 1, 1),
			// for both the random and the plain move.
			Near(new Vector3(101, 1, 1), bee.transform.position);
			Near(new Vector3(101, 1, 1), wasp.transform.position);
		}

		[Fact]
		public void FollowConfineAndCopyTransformTrackOtherObjectsEachFrame()
		{
			New();
			GameObject leader = new GameObject("Leader");
			leader.transform.position = new Vector3(5, 0, 0);
			// Follow and Confine each make the program they prefer on an object that has none.
			GameObject dog = new GameObject("Dog");
			Add<Follow>(dog, "_target", leader.transform);
			GameObject shadow = new GameObject("Shadow");
			shadow.transform.localScale = new Vector3(3, 3, 3);
			shadow.AddComponent<OnUpdate>();
			// Scale is not copied, so shadow keeps (3, 3, 3).
			Add<CopyTransform>(shadow, "_source", leader.transform, "_copyScale", false);
			GameObject fence = new GameObject("Fence");
			fence.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
			GameObject ball = new GameObject("Ball");
			ball.transform.localScale = new Vector3(2, 2, 2);
			Add<Confine>(ball, "_target", ball.transform, "_fence", fence.GetComponent<BoxCollider>());
			// Confine's program on ball is an OnLateUpdate.
			Assert.NotNull(ball.GetComponent<OnLateUpdate>());

			Play();
			leader.transform.position = new Vector3(5, 0, 3);
			leader.transform.eulerAngles = new Vector3(0, 45, 0);
			leader.transform.localScale = new Vector3(2, 2, 2);
			ball.transform.position = new Vector3(4.5f, 0, -6);
			Host.Frame();
			// Dog keeps its start offset of -5 on x from the leader: (5, 0, 3) becomes (0, 0, 3).
			Near(new Vector3(0, 0, 3), dog.transform.position);
			Near(new Vector3(5, 0, 3), shadow.transform.position);
			Near(new Vector3(0, 45, 0), shadow.transform.eulerAngles);
			Near(new Vector3(3, 3, 3), shadow.transform.localScale);
			// The box spans -5 to 5. Ball ends one unit inside on x and z, matching half its scale
			// of 2: 4.5 goes to 4 and -6 to -4.
			Near(new Vector3(4, 0, -4), ball.transform.position);

			// Moved by hand, the follower keeps its new place and follows from there.
			dog.transform.position = new Vector3(1, 0, 3);
			Host.Frame();
			leader.transform.position = new Vector3(6, 0, 3);
			Host.Frame();
			// The new offset is 1 - 5 = -4 on x, so the leader at 6 puts the dog at 2.
			Near(new Vector3(2, 0, 3), dog.transform.position);
		}

		[Fact]
		public void DistanceOrbitAngleRadialOffsetAndScreenPointPlaceObjects()
		{
			New();
			GameObject origin = new GameObject("Origin");
			GameObject cameraGo = new GameObject("Camera");
			cameraGo.tag = "MainCamera";
			Camera camera = cameraGo.AddComponent<Camera>();
			GameObject ship = new GameObject("Ship");
			ship.transform.position = new Vector3(10, 0, 0);
			GameObject planet = new GameObject("Planet");
			planet.transform.position = new Vector3(5, 0, 10);
			GameObject pivot = new GameObject("Sun");
			pivot.transform.position = new Vector3(5, 0, 0);
			GameObject marker = new GameObject("Marker");
			marker.transform.position = new Vector3(0, 0, 10);
			GameObject center = new GameObject("Center");
			center.transform.position = new Vector3(1, 2, 3);
			Variable angle = Var(origin, "Angle", DataType.Float);
			Variable offsetY = Var(origin, "OffsetY", DataType.Vector3);
			Variable offsetX = Var(origin, "OffsetX", DataType.Vector3);
			origin.AddComponent<OnStart>();
			// Runs before the orbit moves planet: from the origin, (5, 0, 10) lies atan(10 / 5) =
			// 63.435 degrees from the right axis.
			Add<GetAngle>(origin, "_t2", planet.transform, "_direction", TransformUtils.Direction.Right, "_output", angle);
			// Ship at (10, 0, 0) is put 4 from the origin, then the relative step adds 2: x = 6.
			Add<SetDistance>(origin, "_target", ship.transform, "_origin", origin.transform, "_distance", 4f);
			Add<SetDistance>(origin, "_target", ship.transform, "_origin", origin.transform, "_distance", 2f, "_relative", true);
			// Angle 45 × 2 = 90: planet's offset (0, 0, 10) from the pivot turns to (10, 0, 0),
			// giving (15, 0, 0) and a Y angle of 90.
			Add<SetOrbitRotation>(origin, "_target", planet.transform, "_pivot", pivot.transform, "_angle", 45f, "_multiplier", 2f);
			// Radius 2 at 90 degrees: offset (2, 0, 0) about the default axis and (0, 0, -2) about
			// X, each added to (1, 2, 3).
			Add<GetRadialOffset>(origin, "_center", center.transform, "_radius", 2f, "_angle", 90f, "_output", offsetY);
			Add<GetRadialOffset>(origin, "_center", center.transform, "_radius", 2f, "_angle", 90f, "_axis", Axis.X, "_output", offsetX);
			Add<SetPositionFromScreenPoint>(origin, "_target", marker.transform, "_screenPosition", new Vector2(768, 384));
			// The relative step adds (64, 0) × 2 to the earlier point: (896, 384).
			Add<SetPositionFromScreenPoint>(origin, "_target", marker.transform, "_screenPosition", new Vector2(64, 0),
				"_relative", true, "_multiplier", 2f);

			Play();
			Near(new Vector3(6, 0, 0), ship.transform.position);
			Near(new Vector3(15, 0, 0), planet.transform.position);
			Near(new Vector3(0, 90, 0), planet.transform.eulerAngles);
			Assert.Equal(63.435f, angle.floatValue, 3);
			Near(new Vector3(3, 2, 3), offsetY.vector3Value);
			Near(new Vector3(1, 2, 1), offsetX.vector3Value);
			// Depth 10 is the marker's distance along the view of the camera at the origin.
			Near(camera.ScreenToWorldPoint(new Vector3(896, 384, 10)), marker.transform.position);
		}

		// Added in the editor, Follow Path takes 10 s and Interpolate Color 1 s. Interpolate eases to a
		// Vector3, and in Self space keeps the child's local values. Confine pushes a ball wholly outside
		// back by its overshoot; the radial offset in Self space goes through the centre alone.
		[Fact]
		public void DefaultDurationsPlainAndSelfInterpolationConfineAndSelfRadialOffset()
		{
			New();
			GameObject route = new GameObject("Route");
			List<Transform> points = new List<Transform>();
			foreach (float x in new[] { 0f, 10f })
			{
				GameObject point = new GameObject("Point");
				point.transform.position = new Vector3(x, 0, 0);
				points.Add(point.transform);
			}
			Path path = Add<Path>(route, "_points", points);
			GameObject walker = new GameObject("Walker");
			walker.AddComponent<OnStart>();
			// A path from x 0 to 10 over the 10 s default puts the walker at x 1 after 1 s.
			Add<FollowPath>(walker, "_path", path);
			GameObject sign = new GameObject("Sign");
			UnityEngine.UI.Text text = sign.AddComponent<UnityEngine.UI.Text>();
			text.color = Color.white;
			sign.AddComponent<OnStart>();
			// White to red over 1 s: green falls from 1 to 0.5 by 0.5 s.
			Add<InterpolateColor>(sign, "_color", Color.red);
			GameObject mover = new GameObject("Mover");
			mover.AddComponent<OnStart>();
			Add<Interpolate>(mover, "_interpolation", Interpolation.Position, "_positionTargetType", Interpolate.TargetType.Vector3,
				"_toPosition", new Vector3(10, 0, 0), "_duration", 0.5f, "_easingType", EasingType.Linear);
			GameObject parent = new GameObject("Parent");
			parent.transform.position = new Vector3(100, 0, 0);
			GameObject child = new GameObject("Child");
			child.transform.SetParent(parent.transform, false);
			GameObject goal = new GameObject("Goal");
			goal.transform.position = new Vector3(110, 0, 0);
			child.AddComponent<OnStart>();
			// child starts at world (100, 0, 0) and ends at goal's (110, 0, 0): 2 units per 0.1 s.
			Add<Interpolate>(child, "_toTarget", goal.transform, "_space", Space.Self, "_duration", 0.5f, "_easingType", EasingType.Linear);
			GameObject fence = new GameObject("Fence");
			fence.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
			GameObject ball = new GameObject("Ball");
			ball.transform.position = new Vector3(-7, 0, 0);
			Add<Confine>(ball, "_target", ball.transform, "_fence", fence.GetComponent<BoxCollider>());
			GameObject center = new GameObject("Center");
			center.transform.position = new Vector3(1, 2, 3);
			Variable offset = Var(center, "Offset", DataType.Vector3);
			center.AddComponent<OnStart>();
			Add<GetRadialOffset>(center, "_radius", 2f, "_angle", 90f, "_space", Space.Self, "_output", offset);

			Play();
			Near(new Vector3(100, 0, 0), child.transform.position);
			// From -7 the ball ends at -4.5, half a unit inside the box face at -5.
			Near(new Vector3(-4.5f, 0, 0), ball.transform.position);
			// The result is (1, 2, 3) plus (2, 0, 0), the same offset the world case gave.
			Near(new Vector3(3, 2, 3), offset.vector3Value);
			Host.Frames(5); // 0.1 s
			// 0 to 10 over 0.5 s gives 2 at 0.1 s.
			Near(new Vector3(2, 0, 0), mover.transform.position);
			Near(new Vector3(102, 0, 0), child.transform.position);
			Host.Frames(20); // 0.5 s
			Assert.Equal(0.5f, text.color.g, 3);
			Near(new Vector3(10, 0, 0), mover.transform.position);
			Near(new Vector3(110, 0, 0), child.transform.position);
			Host.Frames(25); // 1 s
			Near(new Vector3(1, 0, 0), walker.transform.position);
		}

		// The panel stretches over its canvas (100 x 100) with a margin of 10, moved by (3, 4).
		[Fact]
		public void RectTransformPropertiesAreSetAndReadThroughTheFoundComponent()
		{
			New();
			GameObject canvas = new GameObject("Canvas");
			canvas.AddComponent<RectTransform>();
			GameObject panel = new GameObject("Panel");
			panel.AddComponent<RectTransform>();
			panel.transform.SetParent(canvas.transform, false);
			Variable found = Var(panel, "Found", DataType.Object);
			Variable rect = Var(panel, "Rect", DataType.Rect);
			Variable offsetMin = Var(panel, "OffsetMin", DataType.Vector2);
			Variable parent = Var(panel, "Parent", DataType.Object);
			panel.AddComponent<OnStart>();
			Add<GetRectTransform>(panel, "_output", found);
			// _target is null, so the RectTransform comes from found, filled by the
			// GetRectTransform added before it.
			Add<SetRectTransformProperty>(panel, "_target", null, "_targetVar", found,
				"_property", SetRectTransformProperty.Property.AnchorMin, "_anchorMinValue", Vector2.zero);
			Add<SetRectTransformProperty>(panel, "_property", SetRectTransformProperty.Property.AnchorMax, "_anchorMaxValue", Vector2.one);
			// Anchors 0 to 1 stretch the panel over the canvas; size delta -20 leaves 80 × 80.
			Add<SetRectTransformProperty>(panel, "_property", SetRectTransformProperty.Property.SizeDelta, "_sizeDeltaValue", new Vector2(-20, -20));
			// Added without a value, it keeps the anchored position the panel had then.
			panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(3, 4);
			// The value captured here is (3, 4); setting (7, 7) before Play is undone when this
			// block runs, as offsetMin shows.
			Add<SetRectTransformProperty>(panel, "_property", SetRectTransformProperty.Property.AnchoredPosition);
			Add<GetRectTransformProperty>(panel, "_sourceVar", found, "_property", GetRectTransformProperty.Property.Rect, "_output", rect);
			Add<GetRectTransformProperty>(panel, "_property", GetRectTransformProperty.Property.OffsetMin, "_output", offsetMin);
			Add<GetRectTransformProperty>(panel, "_property", GetRectTransformProperty.Property.Parent, "_output", parent);

			panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(7, 7);
			Play();
			Assert.Same(panel.transform, found.objectValue);
			// The rect is centred on the pivot: (-40, -40, 80, 80).
			Assert.Equal(new Rect(-40, -40, 80, 80), rect.rectValue);
			// offsetMin = anchoredPosition - sizeDelta × pivot = (3, 4) - (-20, -20) × 0.5 = (13,
			// 14).
			Assert.Equal(new Vector2(13, 14), offsetMin.vector2Value);
			Assert.Same(canvas.transform, parent.objectValue);
		}

		/// <summary>
		/// Vectors match within 1e-3, leaving room for float error in composed transforms.
		/// </summary>
		private static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
		}
	}
}
