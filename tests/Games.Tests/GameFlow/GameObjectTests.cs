/*
 * Tests for GameFlow actions and conditions that work on game objects: cloning, destroying,
 * pooling, tag, layer, angle and distance checks, calling methods and finding components by name,
 * and sending messages. Each test starts with New() to reset the scene. It then builds objects
 * with the Scene helpers Var and Add, which set serialized fields by name from name/value pairs.
 * Play() then runs the start programs, and the asserts read the variables those programs wrote.
 * The expected values assume that the actions added to one object run in the order they were
 * added.
 */
using System.Linq;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class GameObjectTests
	{
		[Fact]
		public void CloneCopiesChildrenAndPointsReferencesAtTheCopies()
		{
			New();
			GameObject holder = new GameObject("Base");
			holder.transform.position = new Vector3(0, 0, 10);
			holder.transform.eulerAngles = new Vector3(0, 90, 0);
			GameObject turret = new GameObject("Turret");
			turret.transform.SetParent(holder.transform, false);
			GameObject barrel = new GameObject("Barrel");
			barrel.transform.SetParent(turret.transform, false);
			barrel.transform.localPosition = new Vector3(0, 1, 0);
			// Aim is a reference inside the original's own hierarchy, so the clone must point its
			// copy of Aim at the cloned barrel rather than the original.
			Var(turret, "Aim", DataType.Object, barrel);
			GameObject spawner = new GameObject("Spawner");
			Variable spawned = Var(spawner, "Spawned", DataType.Object);
			Variable idle = Var(spawner, "Idle", DataType.Object);
			spawner.AddComponent<OnStart>();
			// The first clone is placed at a world position; the second keeps its default
			// placement but stays inactive, and each stores its copy in its own variable.
			Add<Clone>(spawner, "_original", turret, "_clonePositioning", Clone.Positioning.SpecifiedPosition,
				"_position", new Vector3(5, 0, 0), "_output", spawned);
			Add<Clone>(spawner, "_original", turret, "_activate", false, "_output", idle);

			Play();
			GameObject copy = (GameObject)spawned.objectValue;
			Assert.Equal("Turret (clone)", copy.name);
			// The copy is placed under the original's parent, not at the scene root.
			Assert.Same(holder.transform, copy.transform.parent);
			Assert.Equal(new Vector3(5, 0, 0), copy.transform.position);
			Transform copyBarrel = copy.transform.GetChild(0);
			Assert.NotSame(barrel.transform, copyBarrel);
			// The barrel keeps its local offset of (0, 1, 0); the 90° turn about Y does not move a
			// point on the Y axis, so it lands at (5, 0, 0) + (0, 1, 0).
			Assert.Equal(new Vector3(5, 1, 0), copyBarrel.position);
			Assert.Same(copyBarrel.gameObject, copy.GetComponent<Variable>().objectValue);
			// The original's variable must still point at the original barrel; only the copy's
			// reference is redirected.
			Assert.Same(barrel, turret.GetComponent<Variable>().objectValue);
			Assert.False(((GameObject)idle.objectValue).activeSelf);
		}

		[Fact]
		public void DestroyTakesEffectAtTheEndOfTheFrame()
		{
			New();
			GameObject player = new GameObject("Player");
			GameObject enemy = new GameObject("Enemy");
			enemy.transform.position = new Vector3(3, 4, 0);
			Variable distance = Var(player, "Distance", DataType.Float, 0f);
			player.AddComponent<OnStart>();
			Add<Destroy>(player, "_target", enemy);
			// GetDistance runs after Destroy in the same program: |(3, 4, 0) − (0, 0, 0)| = 5 can
			// only be read if the enemy still exists at that point.
			Add<GetDistance>(player, "_t1", player.transform, "_t2", enemy.transform, "_output", distance);

			Play();
			Assert.Equal(5f, distance.floatValue, 4);
			// Unity's overloaded == reports a destroyed object as null, so this shows the destroy
			// did happen once the frame ended.
			Assert.True(enemy == null);
		}

		[Fact]
		public void DestroyHandsPooledObjectsBackAndResetPoolReleasesTheRest()
		{
			New();
			GameObject bullet = new GameObject("Bullet");
			// The original is kept inactive; the asserts below show that objects handed out by
			// GetObject are active.
			bullet.SetActive(false);
			Pool pool = Add<Pool>(new GameObject("Pool"), "_original", bullet);
			GameObject gun = new GameObject("Gun");
			gun.AddComponent<OnStart>();
			Destroy destroy = Add<Destroy>(gun);
			Add<ResetPool>(gun, "_pool", pool);

			// Entering play mode without running a frame lets the Destroy target be set before the
			// start program first runs during Host.Frame.
			Host.EnterPlayMode();
			GameObject first = pool.GetObject();
			GameObject second = pool.GetObject();
			Assert.True(first.activeSelf && second.activeSelf);
			Host.SetField(destroy, "_target", first);
			Host.Frame();
			// Destroy does not delete a pooled object; both objects survive, and ResetPool has
			// made the remaining one inactive as well.
			Assert.True(first != null && second != null);
			Assert.False(first.activeSelf || second.activeSelf);
			// The pool hands back the same two objects, in the order they were first taken,
			// instead of making new ones.
			Assert.Same(first, pool.GetObject());
			Assert.Same(second, pool.GetObject());
			Assert.True(first.activeSelf);
			// Exactly two PoolStamp components exist, so reusing the objects created no further
			// instances.
			Assert.Equal(2, Object.FindObjectsOfType<PoolStamp>().Length);
		}

		[Fact]
		public void ConditionsOnTagLayerAngleAndDistance()
		{
			New();
			GameObject player = new GameObject("Player");
			player.transform.position = new Vector3(1, 0, 1);
			player.transform.eulerAngles = new Vector3(0, 90, 0);
			GameObject enemy = new GameObject("Enemy") { tag = "Enemy", layer = 8 };
			enemy.transform.position = new Vector3(1, 0, -4);
			// Player at (1, 0, 1) turned 90° faces +X, so its right is −Z and its left is +Z; the
			// enemy is 5 units away along −Z.
			Transform p = player.transform, e = enemy.transform;

			// Expected results in order: tag equal true, not-equal false, enemy layer 8 true,
			// player layer (default 0) false, forward angle 90° true, right angle 0° < 1 true,
			// left angle 180° > 179 true, distance 5 equal true, distance < 5 false.
			Variable[] holds =
			{
				Check<TagCondition>("_gameObject", enemy, "_tag", "Enemy"),
				Check<TagCondition>("_gameObject", enemy, "_tag", "Enemy", "_comparison", TagCondition.Comparison.IsNotEqualTo),
				Check<LayerCondition>("_gameObject", enemy, "_layer", 8),
				Check<LayerCondition>("_gameObject", player, "_layer", 8),
				Check<AngleCondition>("_t1", p, "_t2", e, "_floatValue", 90f),
				Check<AngleCondition>("_t1", p, "_t2", e, "_direction", TransformUtils.Direction.Right,
					"_floatValue", 1f, "_comparison", AngleCondition.Comparison.IsLessThan),
				Check<AngleCondition>("_t1", p, "_t2", e, "_direction", TransformUtils.Direction.Left,
					"_floatValue", 179f, "_comparison", AngleCondition.Comparison.IsGreaterThan),
				Check<DistanceCondition>("_t1", p, "_t2", e, "_floatValue", 5f),
				Check<DistanceCondition>("_t1", p, "_t2", e, "_floatValue", 5f, "_comparison", DistanceCondition.Comparison.IsLessThan),
			};

			Play();
			Assert.Equal(new[] { true, false, true, false, true, true, true, true, false }, System.Array.ConvertAll(holds, v => v.boolValue));
		}

		// An object whose start program sets its Result to true if the condition holds.
		private static Variable Check<T>(params object[] fields) where T : Condition
		{
			GameObject go = new GameObject(typeof(T).Name);
			// Result keeps its default unless the program gets past the condition, and the asserts
			// read that default as false.
			Variable result = Var(go, "Result", DataType.Boolean);
			go.AddComponent<OnStart>();
			Add<T>(go, fields);
			Add<SetVariableValue>(go, "_variable", result, "_boolValue", true);
			return result;
		}

		[Fact]
		public void InvokeMethodAndGetComponentFindMembersAndTypesByName()
		{
			New();
			GameObject go = new GameObject("Calculator");
			Doubler doubler = go.AddComponent<Doubler>();
			go.AddComponent<BoxCollider>();
			Variable input = Var(go, "Input", DataType.Float, 21f);
			Variable output = Var(go, "Output", DataType.Float, 0f);
			Variable found = Var(go, "Found", DataType.Object);
			go.AddComponent<OnStart>();
			// The method name carries its parameter type list: Single is the CLR name of float,
			// and it selects Twice(float).
			InvokeMethod invoke = Add<InvokeMethod>(go, "_target", doubler, "_methodName", "Twice ( Single )", "_output", output);
			// The parameter list is set after Add because it is a list of variables; Input's 21
			// yields 42.
			Host.SetField(invoke, "_parameters", new System.Collections.Generic.List<Variable> { input });
			// The component type is found from its full type name string rather than from a
			// generic argument.
			Add<GetComponent>(go, "_typeName", "UnityEngine.BoxCollider", "_output", found);

			Play();
			Assert.Equal(42f, output.floatValue);
			Assert.Same(go.GetComponent<BoxCollider>(), found.objectValue);
		}

		[Theory]
		[InlineData(SendMessage.Broadcasting.None, "Turret")]
		[InlineData(SendMessage.Broadcasting.Children, "Turret Barrel")]
		[InlineData(SendMessage.Broadcasting.Ancestors, "Turret Tank")]
		public void SendMessageReachesTheTargetAndItsChildrenOrAncestors(SendMessage.Broadcasting broadcasting, string reached)
		{
			New();
			GameObject tank = new GameObject("Tank");
			GameObject turret = new GameObject("Turret");
			turret.transform.SetParent(tank.transform);
			GameObject barrel = new GameObject("Barrel");
			barrel.transform.SetParent(turret.transform);
			System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
			foreach (GameObject go in new[] { tank, turret, barrel })
			{
				// Every Receiver shares one log list, so the joined names show which objects were
				// reached and in what order.
				go.AddComponent<Receiver>().log = log;
			}
			GameObject commander = new GameObject("Commander");
			commander.AddComponent<OnStart>();
			Add<SendMessage>(commander, "_target", turret, "_method", "Hit", "_broadcasting", broadcasting);

			Play();
			Assert.Equal(reached, string.Join(" ", log));
		}

		[Fact]
		public void EmptyTargetsCaseRulesBordersMusicMenusAndInactiveObjects()
		{
			New();
			// An emptied Invoke Method target does nothing, and a Wait For Timer without a timer
			// waits on nothing: the program goes on.
			GameObject go = new GameObject("Calculator");
			// The target is held in a variable so that it can be emptied after the first run.
			Variable target = Var(go, "Target", DataType.Object, go.AddComponent<Doubler>());
			Variable input = Var(go, "Input", DataType.Float, 21f);
			Variable output = Var(go, "Output", DataType.Float, 0f);
			Variable runs = Var(go, "Runs", DataType.Integer, 0);
			// This program runs on every update, so Runs counts the frames it ran in.
			go.AddComponent<OnUpdate>();
			InvokeMethod invoke = Add<InvokeMethod>(go, "_targetVar", target, "_methodName", "Twice ( Single )", "_output", output);
			Host.SetField(invoke, "_parameters", new System.Collections.Generic.List<Variable> { input });
			go.AddComponent<WaitForTimer>();
			Add<IncrementVariableValue>(go, "_variable", runs);

			// Without case sensitivity, the substring tests ignore case too.
			Variable greeting = Var(new GameObject("Greeting"), "Greeting", DataType.String, "Hello World");
			Variable starts = Check<VariableValueCondition>("_variable", greeting, "_stringComparison", VariableValueCondition.StringComparison.StartsWith, "_stringValue", "hello", "_caseSensitive", false);

			// Set GUITexture Property writes the border.
			GameObject logo = new GameObject("Logo");
			GUITexture texture = logo.AddComponent<GUITexture>();
			// Only the left border is set; the assert checks that the same RectOffset instance
			// ends up on the texture.
			RectOffset border = new RectOffset { left = 4 };
			logo.AddComponent<OnStart>();
			Add<SetGUITextureProperty>(logo, "_property", SetGUITextureProperty.Property.Border, "_borderValue", border);

			// Messages reach no inactive object, sent to it or broadcast through it.
			GameObject tank = new GameObject("Tank");
			GameObject turret = new GameObject("Turret");
			turret.transform.SetParent(tank.transform);
			System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
			tank.AddComponent<Receiver>().log = log;
			turret.AddComponent<Receiver>().log = log;
			// The inactive turret must not log either as a direct target or as a child reached by
			// the broadcast from the tank.
			turret.SetActive(false);
			GameObject commander = new GameObject("Commander");
			commander.AddComponent<OnStart>();
			Add<SendMessage>(commander, "_target", turret, "_method", "Hit");
			Add<SendMessage>(commander, "_target", tank, "_method", "Hit", "_broadcasting", SendMessage.Broadcasting.Children);

			// Play Music without fading, during another's fade, ends the fade.
			AudioClip a = new AudioClip("A"), b = new AudioClip("B");
			GameObject fade = new GameObject("Fade");
			Program playA = fade.AddComponent<Program>();
			Add<PlayMusic>(fade, "_audioClip", a, "_fading", 0.1f);
			GameObject cut = new GameObject("Cut");
			Program playB = cut.AddComponent<Program>();
			Add<PlayMusic>(cut, "_audioClip", b, "_volume", 0.5f);

			Play();
			target.objectValue = null;
			// A starts a 0.1-second fade and B starts one frame later, while that fade is still in
			// progress.
			playA.Execute();
			Host.Frame();
			playB.Execute();
			Host.Frames(8);
			// Output stays 42 from the run before the target was emptied; Runs is 10 = the frame
			// Play ran, plus 1, plus 8, so the update program never stalled.
			Assert.Equal((42f, 10), (output.floatValue, runs.intValue));
			Assert.True(starts.boolValue);
			Assert.Same(border, texture.border);
			Assert.Equal("Tank", string.Join(" ", log));
			// Music plays on AudioSources of the plugin's control object; Single requires exactly
			// one of them to hold clip B.
			AudioSource music = Plugin.controlGameObject.GetComponents<AudioSource>().Single(s => s.clip == b);
			Assert.True(music.isPlaying);
			// After eight frames B's volume is still 0.5, so A's fade no longer changes the
			// volume.
			Assert.Equal(0.5f, music.volume);

			// Each component has a menu entry of its own.
			string[] menus = typeof(Program).Assembly.GetTypes().SelectMany(t => t.GetCustomAttributesData())
				.Where(d => d.AttributeType == typeof(AddComponentMenu)).Select(d => (string)d.ConstructorArguments[0].Value).ToArray();
			Assert.Equal(menus.Length, menus.Distinct().Count());
		}

		private class Receiver : MonoBehaviour
		{
			public System.Collections.Generic.List<string> log;

			/// <summary>
			/// Private and called only by name through SendMessage.
			/// </summary>
			private void Hit()
			{
				log.Add(name);
			}
		}

		private class Doubler : MonoBehaviour
		{
			public float Twice(float x)
			{
				return 2 * x;
			}
		}
	}
}
