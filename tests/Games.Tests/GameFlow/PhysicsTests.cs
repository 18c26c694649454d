/*
 * Tests of the physics actions: each case builds bodies, colliders, forces and rays in edit mode,
 * wires actions to them by field name, plays, and compares the results, mostly through Near for
 * vectors. Box makes unit box colliders at a given position and layer, and Sight puts two of them
 * on the +z axis ahead of an eye, so the ray tests share fixed distances: the near box's face is
 * 4.5 from the eye and the far box's face is 9.5. Expected vectors are worked out from transform
 * rotations, body mass and the values the actions are given.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;
using Ray = GameFlow.Ray;

namespace Games.Tests.Flow
{
	public class PhysicsTests
	{
		/// <summary>
		/// Vectors count as equal when they lie within 0.001 of each other; the failure message
		/// shows both values.
		/// </summary>
		internal static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
		}

		/// <summary>
		/// The BoxCollider keeps its default unit size, so the box spans half a unit on each side
		/// of the position.
		/// </summary>
		internal static GameObject Box(string name, Vector3 position, int layer = 0)
		{
			GameObject go = new GameObject(name);
			go.transform.position = position;
			go.layer = layer;
			go.AddComponent<BoxCollider>();
			return go;
		}

		/// <summary>
		/// An eye at the origin with a ray looking along +z at two unit boxes, the far one made
		/// first so that the scene lists it first.
		/// </summary>
		private static Ray Sight(GameObject eye, int nearLayer = 0)
		{
			Box("Far", new Vector3(0, 0, 10));
			Box("Near", new Vector3(0, 0, 5), nearLayer);
			// A length of 20 reaches both faces, at 4.5 and 9.5 from the eye.
			return Add<Ray>(eye, "_length", 20f);
		}

		[Fact]
		public void AddForcePushesTheBodyAlongAForceTool()
		{
			New();
			GameObject ball = new GameObject("Ball");
			Rigidbody body = ball.AddComponent<Rigidbody>();
			Force force = Add<Force>(ball, "_direction", new Vector3(0, 1, 0), "_magnitude", 5f);
			Variable speed = Var(ball, "Speed", DataType.Vector3);
			ball.AddComponent<OnStart>();
			// The force tool gives 5 along +y and the multiplier doubles it to 10; VelocityChange
			// applies it without regard to mass, so the velocity read back is (0, 10, 0).
			Add<AddForce>(ball, "_target", body, "_directionForce", force, "_multiplier", 2f, "_mode", ForceMode.VelocityChange);
			Add<GetVelocity>(ball, "_target", body, "_output", speed);
			// The Force block sits in a Forces container on the same object, which also lists it.
			Assert.Same(ball.GetComponent<Forces>(), force.container);
			Assert.Contains(force, ball.GetComponent<Forces>().GetForces());

			Play();
			Assert.Equal(new Vector3(0, 10, 0), speed.vector3Value);
		}

		[Theory]
		[InlineData(ForceMode.Force, false, 0, 0.1f)]
		[InlineData(ForceMode.Acceleration, false, 0, 0.2f)]
		[InlineData(ForceMode.Impulse, false, 0, 5f)]
		[InlineData(ForceMode.VelocityChange, false, 0, 10f)]
		[InlineData(ForceMode.VelocityChange, true, -10f, 0)]
		public void EachForceModeChangesTheVelocity(ForceMode mode, bool relative, float x, float y)
		{
			New();
			GameObject ball = new GameObject("Ball");
			// With mass 2 and the force (0, 10, 0), the expected numbers match one physics step of
			// 0.02 s: Force gives 10 / 2 × 0.02 = 0.1, Acceleration ignores mass for 10 × 0.02 =
			// 0.2, Impulse gives 10 / 2 = 5 and VelocityChange gives 10. The 90° turn about z
			// matters only when relative is on, when the local +y force points along world −x and
			// gives (−10, 0, 0).
			ball.transform.rotation = Quaternion.Euler(0, 0, 90);
			Rigidbody body = ball.AddComponent<Rigidbody>();
			body.mass = 2;
			ball.AddComponent<OnStart>();
			Add<AddForce>(ball, "_target", body, "_type", AddForce.ForceType.Vector3, "_directionVector3", new Vector3(0, 10, 0),
				"_mode", mode, "_relative", relative);

			Play();
			Near(new Vector3(x, y, 0), body.velocity);
		}

		[Theory]
		[InlineData(0, 0, 5, 0, 0, 2)]
		[InlineData(0, 0.5f, 0, 0, 1, 0)]
		[InlineData(0, 0, 0, 0, 0, 0)]
		public void LimitVelocityKeepsTheSpeedWithinItsLimits(float x, float y, float z, float ex, float ey, float ez)
		{
			New();
			GameObject ball = new GameObject("Ball");
			Rigidbody body = ball.AddComponent<Rigidbody>();
			body.velocity = new Vector3(x, y, z);
			ball.AddComponent<OnStart>();
			// Min 1 and max 2 bound the speed: (0, 0, 5) is scaled down to length 2 along its
			// direction, (0, 0.5, 0) is scaled up to length 1, and a zero velocity stays zero
			// because it has no direction to scale.
			Add<LimitVelocity>(ball, "_min", 1f, "_max", 2f);

			Play();
			Near(new Vector3(ex, ey, ez), body.velocity);
		}

		[Fact]
		public void SetForcePropertyUnbindsTheMagnitudeAndTurnsTheDirectionWithTheObject()
		{
			New();
			GameObject rocket = new GameObject("Rocket");
			rocket.transform.rotation = Quaternion.Euler(0, 90, 0);
			Variable thrust = Var(rocket, "Thrust", DataType.Float, 3f);
			// The force's magnitude is bound to the Thrust variable, which holds 3.
			Force force = Add<Force>(rocket, "_magnitudeVar", thrust);
			Variable direction = Var(rocket, "Direction", DataType.Vector3);
			Variable magnitude = Var(rocket, "Magnitude", DataType.Float);
			rocket.AddComponent<OnStart>();
			Add<SetForceProperty>(rocket, "_force", force, "_property", SetForceProperty.Property.Magnitude, "_floatValue", 7f);
			Add<SetForceProperty>(rocket, "_force", force, "_property", SetForceProperty.Property.Direction, "_vector3Value", new Vector3(0, 0, 2));
			Add<GetForceProperty>(rocket, "_force", force, "_property", GetForceProperty.Property.Magnitude, "_output", magnitude);
			Add<GetForceProperty>(rocket, "_force", force, "_property", GetForceProperty.Property.Direction, "_output", direction);

			Play();
			// Setting the magnitude to 7 replaces the binding instead of writing through it, so
			// the force reads 7 while Thrust keeps 3.
			Assert.Equal(7f, magnitude.floatValue);
			Assert.Equal(3f, thrust.floatValue);
			// The direction (0, 0, 2) is taken in the rocket's local space: turned 90° about y,
			// local +z becomes world +x, so it reads back as (2, 0, 0).
			Near(new Vector3(2, 0, 0), direction.vector3Value);
		}

		[Fact]
		public void SetRigidbodyPropertyMapsTheConstraintBitsAndDerivesTheMassFromTheDensity()
		{
			New();
			GameObject crate = Box("Crate", Vector3.zero);
			crate.GetComponent<BoxCollider>().size = new Vector3(1, 2, 3);
			Rigidbody body = crate.AddComponent<Rigidbody>();
			crate.AddComponent<OnStart>();
			// 2 and 32 are Unity's FreezePositionX and FreezeRotationY bits; 1 matches no
			// constraint flag, and the assertion below expects it to be dropped.
			Add<SetRigidbodyProperty>(crate, "_property", SetRigidbodyProperty.Property.Constraints, "_rigidbodyConstraintsValue", 2 | 32 | 1);
			Add<SetRigidbodyProperty>(crate, "_property", SetRigidbodyProperty.Property.Density, "_floatValue", 2f);

			Play();
			Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY, body.constraints);
			// Density 2 times the collider's volume of 1 × 2 × 3 = 6 gives a mass of 12.
			Assert.Equal(12f, body.mass, 3);
		}

		[Theory]
		[InlineData(20f, 0, Physics.DefaultRaycastLayers, "Near")]
		[InlineData(4f, 0, Physics.DefaultRaycastLayers, null)]
		[InlineData(20f, 8, Physics.DefaultRaycastLayers & ~(1 << 8), "Far")]
		public void FirstRaycastHitIsTheNearestWithinTheLengthOnTheMaskedLayers(float length, int nearLayer, int mask, string expected)
		{
			New();
			GameObject eye = new GameObject("Eye");
			// Length 20 hits Near at 4.5 even though Far was made first, so the first hit is
			// chosen by distance; length 4 ends before Near's face and hits nothing; moving Near
			// onto layer 8 and masking that layer out leaves Far as the first hit.
			Ray ray = Sight(eye, nearLayer);
			ray.length = length;
			Variable seen = Var(eye, "Seen", DataType.Object);
			eye.AddComponent<OnStart>();
			Add<GetFirstRaycastHit>(eye, "_ray", ray, "_layers", (LayerMask)mask, "_output", seen);

			Play();
			// A miss leaves the output's objectValue null, which is compared as a null name.
			Assert.Equal(expected, seen.objectValue == null ? null : seen.objectValue.name);
		}

		[Fact]
		public void RaycastHitPropertiesDescribeTheHitKeptInAVariable()
		{
			New();
			GameObject eye = new GameObject("Eye");
			Ray ray = Sight(eye);
			Variable hit = Var(eye, "Hit", DataType.Object);
			Variable distance = Var(eye, "Distance", DataType.Float);
			Variable point = Var(eye, "Point", DataType.Vector3);
			Variable normal = Var(eye, "Normal", DataType.Vector3);
			Variable body = Var(eye, "Body", DataType.Object);
			eye.AddComponent<OnStart>();
			// With OutputType.RaycastHit the variable holds the hit itself, a GameFlow.RaycastHit,
			// which the property actions then read through _sourceVar.
			Add<GetFirstRaycastHit>(eye, "_ray", ray, "_outputType", GetFirstRaycastHit.OutputType.RaycastHit, "_output", hit);
			Add<GetRaycastHitProperty>(eye, "_sourceVar", hit, "_property", GetRaycastHitProperty.Property.Distance, "_output", distance);
			Add<GetRaycastHitProperty>(eye, "_sourceVar", hit, "_property", GetRaycastHitProperty.Property.ImpactPoint, "_output", point);
			Add<GetRaycastHitProperty>(eye, "_sourceVar", hit, "_property", GetRaycastHitProperty.Property.Normal, "_output", normal);
			Add<GetRaycastHitProperty>(eye, "_sourceVar", hit, "_property", GetRaycastHitProperty.Property.GameObject, "_output", body);

			Play();
			Assert.IsType<GameFlow.RaycastHit>(hit.objectValue);
			// Near's face toward the eye is at z = 4.5, so the distance and the impact point both
			// come from it, and the normal points back along −z toward the eye.
			Assert.Equal(4.5f, distance.floatValue, 3);
			Near(new Vector3(0, 0, 4.5f), point.vector3Value);
			Near(new Vector3(0, 0, -1), normal.vector3Value);
			Assert.Equal("Near", body.objectValue.name);
		}

		[Fact]
		public void RaycastHitsFillAListAndAreCounted()
		{
			New();
			GameObject eye = new GameObject("Eye");
			Ray ray = Sight(eye);
			List distances = eye.AddComponent<List>();
			Variable count = Var(eye, "Count", DataType.Integer);
			eye.AddComponent<OnStart>();
			// One distance per box is added to the list, 4.5 and 9.5.
			Add<GetRaycastHits>(eye, "_ray", ray, "_list", distances, "_outputType", GetRaycastHits.OutputType.Distances);
			Add<GetRaycastHitsCount>(eye, "_ray", ray, "_output", count);

			Play();
			Assert.Equal(2, count.intValue);
			// The order of the list is not asserted, so the two distances are sorted before
			// comparing.
			float[] found = { distances.GetFloatAt(0), distances.GetFloatAt(1) };
			System.Array.Sort(found);
			Assert.Equal(new[] { 4.5f, 9.5f }, found);
		}

		[Theory]
		[InlineData(RayCondition.Comparison.AnyCollider, null, true)]
		[InlineData(RayCondition.Comparison.NoCollider, null, false)]
		[InlineData(RayCondition.Comparison.Collider, "Far", true)]
		[InlineData(RayCondition.Comparison.Collider, "Aside", false)]
		public void RayConditionTellsWhatTheRayCrosses(RayCondition.Comparison comparison, string target, bool expected)
		{
			New();
			GameObject eye = new GameObject("Eye");
			Sight(eye);
			// Aside spans x from 2.5 to 3.5, off the ray along the z axis, so a Collider
			// comparison against it is false while Far, straight ahead, is crossed.
			Box("Aside", new Vector3(3, 0, 5));
			eye.AddComponent<Program>();
			RayCondition condition = Add<RayCondition>(eye, "_comparison", comparison);
			if (target != null)
			{
				// A collider to compare against is set only for the Collider cases; the other
				// cases ask about any collider or none.
				Host.SetField(condition, "_collider", GameObject.Find(target).GetComponent<Collider>());
			}

			Play();
			Assert.Equal(expected, condition.Evaluate());
		}

		[Theory]
		[InlineData(Ray.DirectionType.LocalDirection, 0, 0, 1, 3, 0, 0)]
		[InlineData(Ray.DirectionType.LocalPoint, 0, 0, 3, 3, 0, 0)]
		[InlineData(Ray.DirectionType.WorldDirection, 0, 1, 0, 1, 2, 0)]
		[InlineData(Ray.DirectionType.WorldPoint, 1, 5, 0, 1, 2, 0)]
		[InlineData(Ray.DirectionType.Transform, 1, 0, -4, 1, 0, -2)]
		public void SetRayPropertyPointsTheRayAsItsDirectionTypeSays(Ray.DirectionType type, float x, float y, float z, float ex, float ey, float ez)
		{
			New();
			GameObject eye = new GameObject("Eye");
			// The eye sits at (1, 0, 0) turned 90° about y, so local +z is world +x, and the ray
			// of length 2 ends 2 units from the eye along its direction. LocalDirection (0, 0, 1)
			// points along +x to (3, 0, 0); LocalPoint (0, 0, 3) maps to world (4, 0, 0), again
			// along +x.
			eye.transform.position = new Vector3(1, 0, 0);
			eye.transform.rotation = Quaternion.Euler(0, 90, 0);
			GameObject target = new GameObject("Target");
			target.transform.position = new Vector3(x, y, z);
			Ray ray = Add<Ray>(eye, "_length", 2f);
			Variable end = Var(eye, "End", DataType.Vector3);
			eye.AddComponent<OnStart>();
			// The vector and the target transform are both set in every case, and the direction
			// type decides which of them is used: WorldDirection (0, 1, 0) and WorldPoint (1, 5,
			// 0), straight above the eye, both end at (1, 2, 0), and the target at (1, 0, −4) lies
			// along −z, so the end is (1, 0, −2).
			Add<SetRayProperty>(eye, "_ray", ray, "_directionType", type, "_vector3Value", new Vector3(x, y, z), "_transformValue", target.transform);
			Add<GetRayProperty>(eye, "_ray", ray, "_property", GetRayProperty.Property.End, "_output", end);

			Play();
			Near(new Vector3(ex, ey, ez), end.vector3Value);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void RandomPointsFallInsideTheirCollider(bool fromList)
		{
			New();
			GameObject box = Box("Box", new Vector3(3, 1, 0));
			// The box is rotated and scaled unevenly and its collider centre is shifted, so a
			// point has to be worked through the whole transform and the centre to land inside.
			box.transform.rotation = Quaternion.Euler(0, 45, 30);
			box.transform.localScale = new Vector3(2, 1, 3);
			BoxCollider boxCollider = box.GetComponent<BoxCollider>();
			boxCollider.center = new Vector3(0.5f, 0, 0);
			GameObject ball = new GameObject("Ball");
			ball.transform.position = new Vector3(-4, 0, 0);
			// A sphere collider's default radius of 0.5 is scaled by its largest axis, 3, so the
			// ball reaches 1.5 from its centre.
			ball.transform.localScale = new Vector3(1, 3, 1);
			SphereCollider sphere = ball.AddComponent<SphereCollider>();
			Variable point = Var(box, "Point", DataType.Vector3);
			Action pick;
			if (fromList)
			{
				List colliders = box.AddComponent<List>();
				colliders.type = typeof(Collider);
				colliders.AddValue(boxCollider);
				colliders.AddValue(sphere);
				// The list holds both colliders, so a picked point may lie in either of them.
				pick = Add<GetRandomPointInColliderList>(box, "_list", colliders, "_output", point);
			}
			else
			{
				pick = Add<GetRandomPointInCollider>(box, "_target", boxCollider, "_output", point);
			}
			// Play mode is entered without running a frame, and the action is executed directly
			// 200 times to sample many random points.
			Host.EnterPlayMode();

			for (int i = 0; i < 200; i++)
			{
				pick.Execute();
				// Going back into the box's local space and subtracting the collider centre puts
				// an inside point within ±0.5 on each axis; the 0.0001 margin absorbs rounding.
				Vector3 local = box.transform.InverseTransformPoint(point.vector3Value) - boxCollider.center;
				bool inBox = Mathf.Abs(local.x) <= 0.5001f && Mathf.Abs(local.y) <= 0.5001f && Mathf.Abs(local.z) <= 0.5001f;
				bool inSphere = (point.vector3Value - ball.transform.position).magnitude <= 1.5001f;
				// Without the list, only a point inside the box passes.
				Assert.True(inBox || fromList && inSphere, point.vector3Value.ToString());
			}
		}

		/// <summary>
		/// One object with a collider of each shape: each set action takes its shape's property
		/// from a value field or a variable, and each get action reads it back by the shape.
		/// </summary>
		[Fact]
		public void ColliderPropertiesAreSetAndReadBackByShape()
		{
			New();
			GameObject go = new GameObject("Shapes");
			Rigidbody body = go.AddComponent<Rigidbody>();
			BoxCollider box = go.AddComponent<BoxCollider>();
			SphereCollider sphere = go.AddComponent<SphereCollider>();
			CapsuleCollider capsule = go.AddComponent<CapsuleCollider>();
			MeshCollider mesh = go.AddComponent<MeshCollider>();
			PhysicMaterial ice = new PhysicMaterial { name = "Ice" };
			Variable axis = Var(go, "Axis", DataType.Enum, Axis.Z);
			Variable size = Var(go, "Size", DataType.Vector3);
			Variable radius = Var(go, "Radius", DataType.Float);
			Variable direction = Var(go, "Direction", DataType.Enum);
			Variable trigger = Var(go, "Trigger", DataType.Toggle);
			Variable material = Var(go, "Material", DataType.Object);
			Variable attached = Var(go, "Attached", DataType.Object);
			go.AddComponent<OnStart>();
			// The box actions name no target or source, so they work on the collider that the
			// action fills in for itself on reset; reading back (1, 2, 3) shows that this is the
			// box.
			Add<SetColliderProperty>(go, "_boxProperty", SetColliderProperty.BoxColliderProperty.Size, "_vector3Value", new Vector3(1, 2, 3));
			Add<SetColliderProperty>(go, "_target", sphere, "_sphereProperty", SetColliderProperty.SphereColliderProperty.Radius, "_floatValue", 2f);
			// The capsule's direction comes from the Axis variable; Var stores the enum as its
			// int, so Axis.Z sets direction 2, and the get action gives it back as Axis.Z.
			Add<SetColliderProperty>(go, "_target", capsule, "_capsuleProperty", SetColliderProperty.CapsuleColliderProperty.Direction, "_valueVar", axis);
			Add<SetColliderProperty>(go, "_target", mesh, "_meshProperty", SetColliderProperty.MeshColliderProperty.IsTrigger, "_boolValue", true);
			Add<SetColliderProperty>(go, "_target", mesh, "_meshProperty", SetColliderProperty.MeshColliderProperty.SharedMaterial, "_materialValue", ice);
			Add<GetColliderProperty>(go, "_boxProperty", GetColliderProperty.BoxColliderProperty.Size, "_output", size);
			Add<GetColliderProperty>(go, "_source", sphere, "_sphereProperty", GetColliderProperty.SphereColliderProperty.Radius, "_output", radius);
			Add<GetColliderProperty>(go, "_source", capsule, "_capsuleProperty", GetColliderProperty.CapsuleColliderProperty.Direction, "_output", direction);
			Add<GetColliderProperty>(go, "_source", mesh, "_meshProperty", GetColliderProperty.MeshColliderProperty.IsTrigger, "_output", trigger);
			Add<GetColliderProperty>(go, "_source", mesh, "_meshProperty", GetColliderProperty.MeshColliderProperty.SharedMaterial, "_output", material);
			Add<GetColliderProperty>(go, "_source", capsule, "_capsuleProperty", GetColliderProperty.CapsuleColliderProperty.AttachedRigidbody, "_output", attached);

			Play();
			Assert.Equal(new Vector3(1, 2, 3), size.vector3Value);
			Assert.Equal(2f, radius.floatValue);
			Assert.Equal(2, capsule.direction);
			Assert.Equal(Axis.Z, direction.enumValue);
			Assert.True(mesh.isTrigger && trigger.boolValue);
			// Only the mesh was made a trigger; the box on the same object keeps isTrigger false.
			Assert.False(box.isTrigger);
			Assert.Same(ice, material.objectValue);
			// AttachedRigidbody reads the body that sits on the capsule's own object.
			Assert.Same(body, attached.objectValue);
		}

		/// <summary>
		/// The physics settings and a body's velocity are set, the body named by a variable holding
		/// its GameObject, and its properties read back.
		/// </summary>
		[Fact]
		public void VelocityAndPhysicsSettingsAreSetAndTheBodyReadBack()
		{
			New();
			GameObject ball = new GameObject("Ball");
			ball.transform.rotation = Quaternion.Euler(0, -90, 0);
			Rigidbody body = ball.AddComponent<Rigidbody>();
			body.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			GameObject game = new GameObject("Game");
			Variable target = Var(game, "Target", DataType.Object, ball);
			Variable velocity = Var(game, "Velocity", DataType.Vector3, new Vector3(1, 2, 3));
			Variable iterations = Var(game, "Iterations", DataType.Integer, 10);
			Variable read = Var(game, "Read", DataType.Vector3);
			Variable rotation = Var(game, "Rotation", DataType.Vector3);
			Variable frozen = Var(game, "Frozen", DataType.Boolean);
			// The game's own body fills the actions' fields on reset; the bound variable wins over it.
			game.AddComponent<Rigidbody>();
			game.AddComponent<OnStart>();
			// No _property is set here, and the assertion on Physics.gravity shows that the
			// default property takes the vector as gravity.
			Add<SetPhysicsProperty>(game, "_vector3Value", new Vector3(0, -2, 0));
			Add<SetPhysicsProperty>(game, "_property", SetPhysicsProperty.Property.SolverIterationCount, "_valueVar", iterations);
			// The target is the Ball's GameObject held in a variable, and the velocity is set on
			// the Rigidbody of that object.
			Add<SetVelocity>(game, "_targetVar", target, "_velocityVar", velocity);
			Add<GetRigidbodyProperty>(game, "_sourceVar", target, "_property", GetRigidbodyProperty.Property.Velocity, "_output", read);
			Add<GetRigidbodyProperty>(game, "_sourceVar", target, "_property", GetRigidbodyProperty.Property.Rotation, "_output", rotation);
			Add<GetRigidbodyProperty>(game, "_sourceVar", target, "_property", GetRigidbodyProperty.Property.FreezeRotation, "_output", frozen);

			Play();
			Assert.Equal(new Vector3(0, -2, 0), Physics.gravity);
			Assert.Equal(10, Physics.solverIterationCount);
			Assert.Equal(new Vector3(1, 2, 3), body.velocity);
			Assert.Equal(new Vector3(1, 2, 3), read.vector3Value);
			// A −90° turn about y reads back as 270, the same angle within 0 to 360.
			Near(new Vector3(0, 270, 0), rotation.vector3Value);
			// All three rotation axes are frozen above, and FreezeRotation reads true.
			Assert.True(frozen.boolValue);
		}
	}
}
