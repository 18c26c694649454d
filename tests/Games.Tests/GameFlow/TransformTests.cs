/*
 * Checks GameFlow blocks that move, turn, aim, clamp and orbit objects, and that build and change
 * paths. Tests set start transforms, add blocks to OnStart programs and step frames. They then
 * compare results with hand-worked positions and angles, through Near, which allows 1e-3.
 */
using System.Collections.Generic;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class TransformTests
	{
		// Each frame moves the clock 0.02 s, so an action of 0.1 s is a fifth of the way along at
		// the second frame, when its timer has run one frame.
		[Theory]
		[InlineData(EasingType.Linear, 2, 4, 6)]
		[InlineData(EasingType.QuadraticIn, 0.4f, 1.6f, 3.6f)]
		public void MoveToSpreadsTheMotionOverItsDurationWithEasing(EasingType easing, float x2, float x3, float x4)
		{
			New();
			GameObject player = new GameObject("Player");
			player.transform.position = new Vector3(10, 0, 0);
			GameObject enemy = new GameObject("Enemy");
			enemy.AddComponent<OnStart>();
			// Enemy starts at the origin and heads for x 10.
			Add<MoveTo>(enemy, "_toTarget", player.transform, "_duration", 0.1f, "_easingType", easing);

			List<float> xs = new List<float>();
			Host.EnterPlayMode();
			for (int i = 0; i < 7; i++)
			{
				Host.Frame();
				xs.Add(enemy.transform.position.x);
			}
			// Fractions 0.2, 0.4 and 0.6 at frames 2 to 4: Linear gives 2, 4, 6; QuadraticIn
			// squares them first, for 10 × 0.04 = 0.4, 1.6 and 3.6. Rounding to 3 places lets
			// float error compare equal.
			Assert.Equal(new[] { 0, x2, x3, x4 }, xs.GetRange(0, 4).ConvertAll(x => (float)System.Math.Round(x, 3)));
			// By frame 7, 0.12 s has passed, more than 0.1, so the enemy sits on the target.
			Assert.Equal(10, xs[6], 4);
		}

		// The parent is at (10, 0, 0), turned 90 degrees round Y and scaled by 2, so its local X
		// points to world -Z and its local Y is twice as long.
		[Theory]
		[InlineData(Space.World, false, 1, 2, -2)]
		[InlineData(Space.Self, false, 10, 4, -2)]
		[InlineData(Space.Self, true, 12, 4, -2)]
		public void SetPositionInWorldOrLocalSpaceUnderARotatedScaledParent(Space space, bool relative, float x, float y, float z)
		{
			New();
			GameObject parent = new GameObject("Parent");
			parent.transform.position = new Vector3(10, 0, 0);
			parent.transform.eulerAngles = new Vector3(0, 90, 0);
			parent.transform.localScale = new Vector3(2, 2, 2);
			GameObject child = new GameObject("Child");
			child.transform.SetParent(parent.transform, false);
			// Local (1, 0, 0) starts the child at world (10, 0, -2).
			child.transform.localPosition = new Vector3(1, 0, 0);
			child.AddComponent<OnStart>();
			// Value times multiplier is (2, 4, 6), and the mask drops z.
			Add<SetPosition>(child, "_position", new Vector3(1, 2, 3), "_space", space, "_relative", relative,
				"_multiplier", 2f, "_mask", new Vector3(1, 1, 0));

			Play();
			// World row: world x and y become 1 and 2, and z stays -2. Self row: local (1, 2, 0),
			// doubled and turned, is world (10, 4, -2). Relative row: the child ends (2, 4, 0)
			// from its start.
			Near(new Vector3(x, y, z), child.transform.position);
		}

		// Relative turns add to the start angles; absolute ones take the short way round, so from 10
		// to 350 the object passes 0, not 180.
		[Theory]
		[InlineData(true, 90, 75, 120)]
		[InlineData(false, 350, 0, -10)]
		public void RotateTurnsRelativeOrAbsoluteOverItsDuration(bool relative, float angle, float half, float end)
		{
			New();
			GameObject go = new GameObject("Turret");
			go.transform.eulerAngles = new Vector3(0, relative ? 30 : 10, 0);
			go.AddComponent<OnStart>();
			// Relative: 30 + 90 passes 75 halfway and ends at 120. Absolute: 10 to 350 goes 20
			// degrees down through 0, ending at -10.
			Add<RotateTo>(go, "_relative", relative, "_toRotation", new Vector3(0, angle, 0), "_duration", 0.04f,
				"_rotationTargetType", Interpolate.TargetType.Vector3, "_easingType", EasingType.Linear);

			Play(2);
			// Repeat maps Euler y into -180 to 180, so 350 reads as -10.
			Assert.Equal(half, Mathf.Repeat(go.transform.eulerAngles.y + 180, 360) - 180, 3);
			Host.Frames(2);
			Assert.Equal(end, Mathf.Repeat(go.transform.eulerAngles.y + 180, 360) - 180, 3);
		}

		[Theory]
		[InlineData(TransformUtils.Direction.Forward)]
		[InlineData(TransformUtils.Direction.Backward)]
		[InlineData(TransformUtils.Direction.Up)]
		[InlineData(TransformUtils.Direction.Down)]
		[InlineData(TransformUtils.Direction.Right)]
		[InlineData(TransformUtils.Direction.Left)]
		public void LookAtPointsTheChosenDirectionAtTheTarget(TransformUtils.Direction direction)
		{
			New();
			GameObject go = new GameObject("Camera");
			go.transform.position = new Vector3(1, 1, 1);
			go.transform.eulerAngles = new Vector3(20, 40, 0);
			GameObject target = new GameObject("Target");
			target.transform.position = new Vector3(4, 5, 1);
			go.AddComponent<OnStart>();
			Add<LookAt>(go, "_target", go.transform, "_lookTarget", target.transform, "_direction", direction);

			Play();
			// Target minus position is (3, 4, 0), length 5, so the chosen direction must be (0.6,
			// 0.8, 0) whatever the start angles.
			Near(new Vector3(0.6f, 0.8f, 0), TransformUtils.GetDirection(go.transform, direction));
		}

		[Fact]
		public void FollowPathTravelsThePathByLengthAndCountsMovedPointsAfterRecalculating()
		{
			New();
			GameObject route = new GameObject("Route");
			List<Transform> points = new List<Transform>();
			foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10) })
			{
				GameObject point = new GameObject("Point");
				point.transform.SetParent(route.transform, false);
				point.transform.position = p;
				points.Add(point.transform);
			}
			Path path = Add<Path>(route, "_points", points);
			GameObject walker = new GameObject("Walker");
			walker.AddComponent<OnStart>();
			Add<FollowPath>(walker, "_path", path, "_duration", 0.08f, "_interpolation", (int)Interpolation.Position);
			GameObject editor = new GameObject("Editor");
			editor.AddComponent<OnStart>();
			Add<RecalculatePath>(editor, "_path", path);

			Assert.Equal(20, path.length, 4);
			points[2].position = new Vector3(10, 0, 30);
			// Moving a point leaves the length at 20 until RecalculatePath runs in editor's
			// OnStart; the legs then become 10 and 30.
			Assert.Equal(20, path.length, 4);
			Play(3);
			Assert.Equal(40, path.length, 4);
			// At frame 3 the walker has run 0.04 of 0.08 s, half of 40 units, which is the corner
			// (10, 0, 10); a frame later 30 units puts it at (10, 0, 20).
			Near(new Vector3(10, 0, 10), walker.transform.position);
			Host.Frame();
			Near(new Vector3(10, 0, 20), walker.transform.position);
		}

		[Theory]
		[InlineData(PathType.Linear, true, 40)]
		[InlineData(PathType.CatmullRom, false, 30.891f)]
		[InlineData(PathType.CatmullRom, true, 41.992f)]
		public void SetPathPropertyChangesHowThePathJoinsItsPoints(PathType type, bool closed, float length)
		{
			New();
			GameObject route = new GameObject("Route");
			List<Transform> points = new List<Transform>();
			foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10), new Vector3(0, 0, 10) })
			{
				GameObject point = new GameObject("Point");
				point.transform.position = p;
				points.Add(point.transform);
			}
			Path path = Add<Path>(route, "_points", points);
			Variable routeVar = Var(route, "Route", DataType.Object, path);
			route.AddComponent<OnStart>();
			// A bound variable wins over a Path left in the field.
			Add<SetPathProperty>(route, "_target", Add<Path>(new GameObject("Old")), "_targetVar", routeVar, "_property", SetPathProperty.Property.Closed, "_boolValue", closed);
			Add<SetPathProperty>(route, "_target", path, "_property", SetPathProperty.Property.PathType, "_pathTypeValue", type);

			// An open square of three 10-unit sides is 30; closing it with Linear adds the fourth
			// side for 40.
			Assert.Equal(30, path.length, 4);
			Play();
			Assert.Equal(length, path.length, 2);
		}

		// Angles are clamped as if between -180 and 180, so 350 is -10 and stays inside -30..30.
		[Theory]
		[InlineData(350, 350)]
		[InlineData(300, 330)]
		[InlineData(50, 30)]
		public void ClampRotationTakesAnglesAroundZero(float y, float clamped)
		{
			New();
			GameObject go = new GameObject("Head");
			go.transform.localEulerAngles = new Vector3(10, y, 0);
			go.AddComponent<OnStart>();
			Add<ClampRotation>(go, "_minValue", new Vector3(-30, -30, -30), "_maxValue", new Vector3(30, 30, 30),
				"_space", Space.Self, "_mask", new Vector3(0, 1, 0));

			Play();
			// 300 is -60, clamped to -30 and read back as 330; 50 clamps to 30. The mask limits
			// the clamp to y.
			Near(new Vector3(10, clamped, 0), go.transform.localEulerAngles);
		}

		[Fact]
		public void OrbitTurnsAroundThePivotOverItsDuration()
		{
			New();
			GameObject pivot = new GameObject("Sun");
			pivot.transform.position = new Vector3(5, 0, 0);
			GameObject planet = new GameObject("Planet");
			planet.transform.position = new Vector3(5, 0, 10);
			planet.AddComponent<OnStart>();
			Add<Orbit>(planet, "_pivot", pivot.transform, "_angle", 180f, "_duration", 0.04f);

			Play(2);
			// Halfway, at 90 degrees, the offset (0, 0, 10) from the pivot turns to (10, 0, 0);
			// the full 180 turns it to (0, 0, -10).
			Near(new Vector3(15, 0, 0), planet.transform.position);
			Host.Frames(2);
			Near(new Vector3(5, 0, -10), planet.transform.position);
		}

		private static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
		}
	}
}
