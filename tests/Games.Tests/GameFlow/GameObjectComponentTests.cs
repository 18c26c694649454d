/*
 * Tests the GameFlow actions and conditions that create, copy, activate, parent and destroy
 * GameObjects. It also covers enabling and disabling components and reading and writing object,
 * component and script properties through variables. Each test builds target objects first, then a
 * Main object whose OnStart program holds the actions under test. It plays the scene once and
 * checks the targets and output variables. ObjectList builds the List blocks that the list actions
 * consume, and the small MonoBehaviour classes give the tests script components to act on.
 */
using GameFlow;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class GameObjectComponentTests
	{
		/// <summary>
		/// Builds an Object-typed List on the given object, holding the items in order. The items
		/// can be GameObjects or components.
		/// </summary>
		private static List ObjectList(GameObject go, params Object[] items)
		{
			List list = Add<List>(go, "_dataType", DataType.Object);
			foreach (Object item in items)
			{
				list.AddValue(item);
			}
			return list;
		}

		/// <summary>
		/// Checks creation, instantiation, deactivation, toggling, parenting and destruction in one
		/// program, in the order the actions were added.
		/// </summary>
		[Fact]
		public void ObjectsAreCreatedInstantiatedDeactivatedToggledParentedAndDestroyed()
		{
			New();
			Variable woken = Var(new GameObject("Data"), "Woken", DataType.Integer, 0);
			GameObject template = new GameObject("Bullet");
			template.transform.position = new Vector3(0, 0, 9);
			template.transform.eulerAngles = new Vector3(0, 90, 0);
			template.SetActive(false);
			template.AddComponent<OnActivate>();
			// The template starts inactive with an OnActivate program. Only copies that become
			// active should add 1 to Woken.
			Add<IncrementVariableValue>(template, "_variable", woken, "_intValue", 1);
			GameObject door = new GameObject("Door");
			GameObject lamp = new GameObject("Lamp");
			GameObject off = new GameObject("Off");
			off.SetActive(false);
			off.AddComponent<OnActivate>();
			// Off is inactive with an OnActivate worth 10, so toggling it on through a variable
			// must fire that program.
			Add<IncrementVariableValue>(off, "_variable", woken, "_intValue", 10);
			GameObject holder = new GameObject("Holder");
			GameObject child = new GameObject("Child");
			GameObject loose = new GameObject("Loose");
			loose.transform.SetParent(holder.transform);
			GameObject a = new GameObject("A"), b = new GameObject("B"), kept = new GameObject("Kept");

			GameObject main = new GameObject("Main");
			Variable empty = Var(main, "Empty", DataType.Object);
			Variable primitive = Var(main, "Primitive", DataType.Object);
			Variable placed = Var(main, "Placed", DataType.Object);
			Variable inPlace = Var(main, "In Place", DataType.Object);
			Variable idleDoor = Var(main, "Idle Door", DataType.Object);
			Variable toToggle = Var(main, "To Toggle", DataType.Object, off);
			// Kept enters the list as its OnStart component, not as its GameObject. The asserts
			// show that this entry leaves the object alive, while A and B are destroyed.
			List doomed = ObjectList(main, a, kept.AddComponent<OnStart>(), b);
			main.AddComponent<OnStart>();
			Add<CreateEmptyGameObject>(main, "_objName", "Marker", "_output", empty);
			Add<CreatePrimitive>(main, "_primitiveType", PrimitiveType.Sphere, "_output", primitive);
			Add<Instantiate>(main, "_original", template, "_positioning", Instantiate.Positioning.SpecifiedPosition,
				"_position", new Vector3(1, 2, 3), "_output", placed);
			// With activation off and no positioning set, the copy stays inactive and keeps the
			// template's place at (0, 0, 9).
			Add<Instantiate>(main, "_original", template, "_activate", false, "_output", inPlace);
			Add<Instantiate>(main, "_original", door, "_activate", false, "_output", idleDoor);
			Add<DeactivateGameObject>(main, "_target", door);
			Add<ToggleGameObjectActivation>(main, "_target", lamp);
			Add<ToggleGameObjectActivation>(main, "_targetVar", toToggle);
			Add<SetParent>(main, "_target", child, "_parent", holder);
			// No parent is given, so Loose is taken out of Holder and ends at the root.
			Add<SetParent>(main, "_target", loose);
			Add<DestroyGameObjectsInList>(main, "_list", doomed);

			Play();
			GameObject marker = (GameObject)empty.objectValue;
			Assert.Equal("Marker", marker.name);
			// An empty object holds a Transform and nothing else, so there is exactly one
			// component.
			Assert.Single(marker.GetComponents<Component>());
			GameObject sphere = (GameObject)primitive.objectValue;
			Assert.Equal("Sphere", sphere.name);
			Assert.NotNull(sphere.GetComponent<SphereCollider>());

			GameObject copy = (GameObject)placed.objectValue;
			// The copy keeps the template's name without a clone suffix, is active, and leaves the
			// template inactive.
			Assert.Equal("Bullet", copy.name);
			Assert.True(copy.activeSelf);
			Assert.False(template.activeSelf);
			Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
			// Only the position is given, so the rotation of 90 on y is copied from the template.
			// The 3 is the precision, in decimal places, of the float comparison.
			Assert.Equal(90f, copy.transform.eulerAngles.y, 3);
			GameObject idle = (GameObject)inPlace.objectValue;
			Assert.False(idle.activeSelf);
			Assert.Equal(new Vector3(0, 0, 9), idle.transform.position);
			// A copy of an active object is left inactive too.
			Assert.False(((GameObject)idleDoor.objectValue).activeSelf);

			Assert.False(door.activeSelf);
			Assert.False(lamp.activeSelf);
			Assert.True(off.activeSelf);
			// The OnActivate programs of the activated copy (1) and of the object toggled on (10).
			Assert.Equal(11, woken.intValue);
			Assert.Same(holder.transform, child.transform.parent);
			Assert.Null(loose.transform.parent);
			// Unity's overloaded == treats destroyed objects as null, so these checks see the
			// destruction.
			Assert.True(a == null && b == null);
			Assert.True(kept != null);
		}

		/// <summary>
		/// An empty script component that gives the enable and disable actions a Behaviour to work
		/// on.
		/// </summary>
		private class Walker : MonoBehaviour
		{
		}

		[Fact]
		public void BehavioursComponentsAndCollidersAreEnabledAndDisabled()
		{
			New();
			Walker walking = new GameObject("Walking").AddComponent<Walker>();
			GameObject sleeper = new GameObject("Sleeper");
			Walker sleeping = sleeper.AddComponent<Walker>();
			sleeping.enabled = false;
			GameObject crate = new GameObject("Crate");
			MeshRenderer renderer = crate.AddComponent<MeshRenderer>();
			BoxCollider box = crate.AddComponent<BoxCollider>();
			box.enabled = false;
			SphereCollider sphere = crate.AddComponent<SphereCollider>();
			GameObject gate = new GameObject("Gate");
			gate.AddComponent<BoxCollider>().enabled = false;
			Walker listed = new GameObject("Listed").AddComponent<Walker>();
			listed.enabled = false;
			GameObject pile = new GameObject("Pile");
			Walker w = pile.AddComponent<Walker>();
			BoxCollider c = pile.AddComponent<BoxCollider>();
			MeshRenderer r = pile.AddComponent<MeshRenderer>();

			GameObject main = new GameObject("Main");
			Variable sleeperVar = Var(main, "Sleeper", DataType.Object, sleeper);
			Variable gateVar = Var(main, "Gate", DataType.Object, gate);
			// The enable list mixes a Behaviour with a GameObject, and the disable list mixes a
			// Behaviour, a Collider and a Renderer. The list actions must handle each kind.
			List toEnable = ObjectList(main, listed, gate);
			List toDisable = ObjectList(main, w, c, r);
			main.AddComponent<OnStart>();
			Add<DisableBehaviour>(main, "_target", walking);
			Add<EnableBehaviour>(main, "_targetVar", sleeperVar);
			Add<DisableComponent>(main, "_component", renderer);
			Add<EnableComponent>(main, "_component", box);
			Add<DisableCollider>(main, "_target", sphere);
			Add<EnableCollider>(main, "_targetVar", gateVar);
			Add<EnableBehavioursInList>(main, "_list", toEnable);
			Add<DisableComponentsInList>(main, "_list", toDisable);

			Play();
			Assert.False(walking.enabled);
			Assert.True(sleeping.enabled);
			Assert.False(renderer.enabled);
			Assert.True(box.enabled);
			Assert.False(sphere.enabled);
			Assert.True(gate.GetComponent<BoxCollider>().enabled);
			Assert.True(listed.enabled);
			Assert.False(w.enabled || c.enabled || r.enabled);
		}

		/// <summary>
		/// Public fields with known defaults for the script property actions. Spawn is only read,
		/// and speed, shape and owner are written and then read back.
		/// </summary>
		private class Stats : MonoBehaviour
		{
			public float speed = 2;
			public Vector3 spawn = new Vector3(4, 5, 6);
			public PrimitiveType shape = PrimitiveType.Cube;
			public GameObject owner = null;
		}

		[Fact]
		public void PropertiesAreSetAndReadBackThroughVariables()
		{
			New();
			GameObject crate = new GameObject("Crate");
			BoxCollider box = crate.AddComponent<BoxCollider>();
			GameObject lamp = new GameObject("Lamp");
			GameObject bulb = new GameObject("Bulb");
			bulb.transform.SetParent(lamp.transform);
			Stats stats = new GameObject("Stats").AddComponent<Stats>();

			GameObject main = new GameObject("Main");
			Variable layerIn = Var(main, "Layer In", DataType.Integer, 5);
			Variable crateVar = Var(main, "Crate", DataType.Object, crate);
			Variable spawnName = Var(main, "Spawn Name", DataType.String, "spawn");
			Variable name = Var(main, "Name", DataType.String);
			Variable layer = Var(main, "Layer", DataType.Layer);
			Variable tag = Var(main, "Tag", DataType.Tag);
			Variable lit = Var(main, "Lit", DataType.Toggle, true);
			Variable collider = Var(main, "Collider", DataType.Object);
			Variable owner = Var(main, "Owner", DataType.Object);
			Variable id = Var(main, "Id", DataType.Integer);
			Variable speed = Var(main, "Speed", DataType.Float);
			Variable spawn = Var(main, "Spawn", DataType.Vector3);
			Variable shape = Var(main, "Shape", DataType.Enum);
			Variable scriptOwner = Var(main, "Script Owner", DataType.Object);
			main.AddComponent<OnStart>();
			// Each call adds a SetGameObjectProperty and then hands the name and value pairs to
			// Set, which fills the field that matches the chosen property.
			void SetGo(GameObject target, SetGameObjectProperty.Property property, params object[] value) =>
				Set(Add<SetGameObjectProperty>(main, "_target", target, "_property", property), value);
			SetGo(crate, SetGameObjectProperty.Property.Name, "_nameValue", "Box");
			// The layer comes from the Layer In variable (5) rather than a constant, which checks
			// the variable source path.
			SetGo(crate, SetGameObjectProperty.Property.Layer, "_valueVar", layerIn);
			SetGo(crate, SetGameObjectProperty.Property.Tag, "_tagValue", "Player");
			SetGo(lamp, SetGameObjectProperty.Property.Active, "_activeValue", false);
			void GetGo(GameObject target, GetGameObjectProperty.Property property, Variable output) =>
				Add<GetGameObjectProperty>(main, "_target", target, "_property", property, "_output", output);
			GetGo(crate, GetGameObjectProperty.Property.Name, name);
			GetGo(crate, GetGameObjectProperty.Property.Layer, layer);
			GetGo(crate, GetGameObjectProperty.Property.Tag, tag);
			// Lamp is turned off above, so Bulb keeps activeSelf true but is inactive in the
			// hierarchy. Reading Active as false shows that the hierarchy state is what gets read,
			// and Lit starts true so the write is visible.
			GetGo(bulb, GetGameObjectProperty.Property.Active, lit);
			GetGo(crate, GetGameObjectProperty.Property.Collider, collider);
			Add<GetComponentProperty>(main, "_source", box, "_property", GetComponentProperty.Property.GameObject, "_output", owner);
			Add<GetComponentProperty>(main, "_source", box, "_property", GetComponentProperty.Property.InstanceID, "_output", id);
			Add<SetScriptProperty>(main, "_target", stats, "_property", "speed", "_floatValue", 7.5f);
			Add<SetScriptProperty>(main, "_target", stats, "_property", "shape", "_enumIntValue", (int)PrimitiveType.Sphere);
			Add<SetScriptProperty>(main, "_target", stats, "_property", "owner", "_valueVar", crateVar);
			Add<GetScriptProperty>(main, "_target", stats, "_property", "speed", "_output", speed);
			// The property name comes from a variable holding "spawn", so the field is looked up
			// at run time.
			Add<GetScriptProperty>(main, "_target", stats, "_propertyVar", spawnName, "_output", spawn);
			Add<GetScriptProperty>(main, "_target", stats, "_property", "shape", "_output", shape);
			Add<GetScriptProperty>(main, "_target", stats, "_property", "owner", "_output", scriptOwner);

			// Log captures the messages written while the scene plays, and the run must log a
			// message containing OBSOLETE.
			string log = Log(() => Play());
			Assert.Equal(("Box", 5, "Player"), (name.stringValue, layer.intValue, tag.stringValue));
			Assert.False(lit.boolValue);
			Assert.True(bulb.activeSelf);
			Assert.Same(box, collider.objectValue);
			Assert.Contains("OBSOLETE", log);
			Assert.Same(crate, owner.objectValue);
			Assert.Equal(box.GetInstanceID(), id.intValue);
			Assert.Equal(7.5f, speed.floatValue);
			Assert.Equal(new Vector3(4, 5, 6), spawn.vector3Value);
			// Shape was written as the integer of Sphere and reads back as the enum value.
			Assert.Equal(PrimitiveType.Sphere, shape.enumValue);
			Assert.Same(crate, stats.owner);
			Assert.Same(crate, scriptOwner.objectValue);
		}

		/// <summary>
		/// Hidden is active itself but sits under an inactive Shelf, so IsActive fails for it. A
		/// null target fails even IsNotActive. Guard is the object that owns the condition and
		/// matches the tag Enemy and layer 8.
		/// </summary>
		[Theory]
		[InlineData(GameObjectCondition.Comparison.IsActive, "Hidden", false)]
		[InlineData(GameObjectCondition.Comparison.IsNotActive, "Hidden", true)]
		[InlineData(GameObjectCondition.Comparison.IsNotActive, null, false)]
		[InlineData(GameObjectCondition.Comparison.IsThis, "Guard", true)]
		[InlineData(GameObjectCondition.Comparison.IsNotThis, "Hidden", true)]
		[InlineData(GameObjectCondition.Comparison.IsTaggedAs, "Guard", true)]
		[InlineData(GameObjectCondition.Comparison.IsNotTaggedAs, "Hidden", true)]
		[InlineData(GameObjectCondition.Comparison.IsInLayer, "Guard", true)]
		[InlineData(GameObjectCondition.Comparison.IsNotInLayer, "Guard", false)]
		[InlineData(GameObjectCondition.Comparison.IsEqualTo, "Guard", true)]
		[InlineData(GameObjectCondition.Comparison.IsNotEqualTo, "Hidden", true)]
		public void GameObjectConditionComparesTheObject(GameObjectCondition.Comparison comparison, string subject, bool holds)
		{
			New();
			GameObject guard = new GameObject("Guard") { tag = "Enemy", layer = 8 };
			GameObject shelf = new GameObject("Shelf");
			shelf.SetActive(false);
			new GameObject("Hidden").transform.SetParent(shelf.transform);
			// Guard and null are passed straight through; any other subject resolves to Hidden,
			// the only child of Shelf.
			GameObject target = subject == "Guard" ? guard : subject == null ? null : shelf.transform.GetChild(0).gameObject;
			Variable result = Var(guard, "Result", DataType.Boolean);
			Variable targetVar = Var(guard, "Target", DataType.Object, target);
			guard.AddComponent<OnStart>();
			Add<GameObjectCondition>(guard, "_gameObjectVar", targetVar, "_comparison", comparison,
				"_tag", "Enemy", "_layer", 8, "_other", guard);
			// Result starts false, and this action sets it true only when the condition lets the
			// program run. The final value therefore shows whether the comparison held.
			Add<SetVariableValue>(guard, "_variable", result, "_boolValue", true);

			Play();
			Assert.Equal(holds, result.boolValue);
		}

		/// <summary>
		/// The OnSelect program gets the increment because it is the newest program when it is
		/// added. The Select action, added with no settings, goes to the OnStart program created
		/// after it.
		/// </summary>
		[Fact]
		public void SelectPicksTheSelectableOnItsObjectAndRaisesItsSelectProgram()
		{
			New();
			GameObject button = new GameObject("Button");
			button.AddComponent<Button>();
			Variable selected = Var(new GameObject("Data"), "Selected", DataType.Integer, 0);
			button.AddComponent<OnSelect>();
			Add<IncrementVariableValue>(button, "_variable", selected, "_intValue", 1);
			button.AddComponent<OnStart>();
			button.AddComponent<Select>();

			Play();
			// A count of exactly 1 shows that the Select action raised the OnSelect program once.
			Assert.Equal(1, selected.intValue);
		}
	}
}
