/*
 * Checks that GameFlow's event programs run when the matching Unity message or UI callback
 * arrives, and that they fill their parameters. Counted puts an event program on an object
 * together with an increment whose counter lives on another object, so a test can read how many
 * times that program ran. After Play, messages sent with SendMessage reach the controllers the
 * tests expect on the objects, such as MouseController, CollisionController, TriggerController and
 * UIEventController. Raise calls the UI handler interfaces directly. The tests then check counts,
 * parameter values, listening ranges, disabled components and removed listeners.
 */
using System;
using System.Linq;
using GameFlow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class EventTests
	{
		/// <summary>
		/// Adds the event program with its fields set, then an action that counts its runs.
		/// </summary>
		private static Variable Counted(GameObject go, Type programType, params object[] fields)
		{
			// The counter lives on a new object named after the program type, apart from the
			// object whose events are tested, and it starts at 0.
			Variable runs = Var(new GameObject(programType.Name + " runs"), "Runs", DataType.Integer, 0);
			// The program is added first so that the increment added next becomes its action;
			// fields are name and value pairs, such as a listening range or target.
			Set(go.AddComponent(programType), fields);
			// With no _intValue the increment adds one per run, as every count check expects.
			Add<IncrementVariableValue>(go, "_variable", runs);
			return runs;
		}

		private static void Raise<T>(GameObject go, Action<T> call)
		{
			// Every component on the object that implements the handler interface gets the call,
			// as the event system would deliver it.
			foreach (T handler in go.GetComponents<T>())
			{
				call(handler);
			}
		}

		private static GameObject WithCollider(string name, bool isTrigger = false)
		{
			GameObject go = new GameObject(name);
			// Trigger or solid matters: collision programs need a solid collider and trigger
			// programs need a trigger.
			go.AddComponent<BoxCollider>().isTrigger = isTrigger;
			return go;
		}

		[Fact]
		public void MouseDownOnAColliderRunsItsProgramWithTheMousePosition()
		{
			New();
			GameObject box = WithCollider("Box");
			Variable clickedAt = Var(box, "Clicked At", DataType.Vector3);
			OnMouseDown program = box.AddComponent<OnMouseDown>();
			// The program's Mouse Position parameter is the value source, so the variable gets the
			// position at the moment of the click; the program offers Source and Mouse Position,
			// in that order.
			Add<SetVariableValue>(box, "_variable", clickedAt, "_valueVar", program.GetParameter("Mouse Position"));
			Assert.Equal(new[] { "Source", "Mouse Position" }, program.GetParameters().Select(p => p.id));

			Play();
			// The mouse position is set after Play and is read when the message arrives.
			Input.mousePosition = new Vector3(12, 34, 0);
			box.SendMessage("OnMouseDown");
			Assert.Equal(new Vector3(12, 34, 0), clickedAt.vector3Value);
			Assert.Same(box, program.GetParameter("Source").objectValue);
		}

		[Theory]
		[InlineData(typeof(OnMouseDown))]
		[InlineData(typeof(OnMouseDrag))]
		[InlineData(typeof(OnMouseEnter))]
		[InlineData(typeof(OnMouseExit))]
		[InlineData(typeof(OnMouseOver))]
		[InlineData(typeof(OnMouseUp))]
		[InlineData(typeof(OnMouseUpAsButton))]
		[InlineData(typeof(OnCollisionEnter))]
		[InlineData(typeof(OnCollisionExit))]
		[InlineData(typeof(OnCollisionStay))]
		[InlineData(typeof(OnTriggerEnter))]
		[InlineData(typeof(OnTriggerExit))]
		[InlineData(typeof(OnTriggerStay))]
		[InlineData(typeof(OnClick))]
		[InlineData(typeof(OnPointerDown))]
		[InlineData(typeof(OnPointerUp))]
		[InlineData(typeof(OnPointerEnter))]
		[InlineData(typeof(OnPointerExit))]
		[InlineData(typeof(OnSelect))]
		[InlineData(typeof(OnDeselect))]
		[InlineData(typeof(OnValueChange))]
		[InlineData(typeof(OnEndEdit))]
		public void EachEventOfAControllerRunsOnlyItsProgram(Type programType)
		{
			New();
			GameObject solid = WithCollider("Solid");
			GameObject zone = WithCollider("Zone", true);
			GameObject field = new GameObject("Field");
			InputField input = field.AddComponent<InputField>();
			Selectable other = new GameObject("Other").AddComponent<Button>();
			// Trigger programs go on the trigger zone, mouse and collision programs go on the
			// solid box, and UI programs go on the input field.
			GameObject target = programType.Name.StartsWith("OnTrigger") ? zone : programType.Name.StartsWith("OnMouse") || programType.Name.StartsWith("OnCollision") ? solid : field;
			Variable runs = Counted(target, programType);

			Play();
			// Every event kind is then fired once; a count of exactly one shows that the program
			// heard its own event and none of the others.
			foreach (string message in new[] { "OnMouseDown", "OnMouseDrag", "OnMouseEnter", "OnMouseExit", "OnMouseOver", "OnMouseUp", "OnMouseUpAsButton" })
			{
				// DontRequireReceiver keeps a message that has no handler on the object from
				// logging an error.
				solid.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
			foreach (string message in new[] { "OnCollisionEnter", "OnCollisionExit", "OnCollisionStay" })
			{
				// The collision's second argument is its relative velocity, as the later Relative
				// Velocity check shows.
				solid.SendMessage(message, new Collision(zone, Vector3.one), SendMessageOptions.DontRequireReceiver);
			}
			foreach (string message in new[] { "OnTriggerEnter", "OnTriggerExit", "OnTriggerStay" })
			{
				zone.SendMessage(message, solid.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			}
			PointerEventData pointer = new PointerEventData();
			Raise<IPointerClickHandler>(field, h => h.OnPointerClick(pointer));
			Raise<IPointerDownHandler>(field, h => h.OnPointerDown(pointer));
			Raise<IPointerUpHandler>(field, h => h.OnPointerUp(pointer));
			Raise<IPointerEnterHandler>(field, h => h.OnPointerEnter(pointer));
			Raise<IPointerExitHandler>(field, h => h.OnPointerExit(pointer));
			// Selecting the field and then another control gives the field one select and one
			// deselect.
			input.Select();
			other.Select();
			// Changing the text is the value change, and invoking onEndEdit is the end of the
			// edit.
			input.text = "typed";
			input.onEndEdit.Invoke("typed");
			Assert.Equal(1, runs.intValue);
		}

		[Fact]
		public void ControllersAreOnlyAddedWhereTheirKindOfColliderIs()
		{
			New();
			GameObject zone = WithCollider("Zone", true);
			GameObject wall = WithCollider("Wall");
			GameObject empty = new GameObject("Empty");
			// Each program is put where its kind of collider is missing: a collision program on a
			// trigger, a trigger program on a solid, and a mouse program on an object with no
			// collider.
			Variable collisions = Counted(zone, typeof(OnCollisionEnter));
			Variable triggers = Counted(wall, typeof(OnTriggerEnter));
			Variable clicks = Counted(empty, typeof(OnMouseDown));

			Play();
			zone.SendMessage("OnCollisionEnter", new Collision(wall, Vector3.one), SendMessageOptions.DontRequireReceiver);
			wall.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
			empty.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			// No controller is added for them, and none of the three programs runs, even when its
			// message arrives.
			Assert.Null(zone.GetComponent<CollisionController>());
			Assert.Null(wall.GetComponent<TriggerController>());
			Assert.Null(empty.GetComponent<MouseController>());
			Assert.Equal(0, collisions.intValue + triggers.intValue + clicks.intValue);
		}

		[Fact]
		public void CollisionAndTriggerProgramsSeeBothObjects()
		{
			New();
			GameObject ball = WithCollider("Ball");
			GameObject zone = WithCollider("Zone", true);
			Counted(ball, typeof(OnCollisionEnter));
			Counted(zone, typeof(OnTriggerExit));
			OnCollisionEnter hit = ball.GetComponent<OnCollisionEnter>();
			OnTriggerExit left = zone.GetComponent<OnTriggerExit>();
			// Collision programs list Source, Other, Contact Point and Relative Velocity, in that
			// order.
			Assert.Equal(new[] { "Source", "Other", "Contact Point", "Relative Velocity" }, hit.GetParameters().Select(p => p.id));

			Play();
			GameObject wall = WithCollider("Wall");
			// The arguments are the other object, the relative velocity (0, -3, 0) and the contact
			// points; the first contact, (1, 0, 0), becomes Contact Point.
			ball.SendMessage("OnCollisionEnter", new Collision(wall, new Vector3(0, -3, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0)));
			Assert.Same(ball, hit.GetParameter("Source").objectValue);
			Assert.Same(wall, hit.GetParameter("Other").objectValue);
			Assert.Equal(new Vector3(1, 0, 0), hit.GetParameter("Contact Point").vector3Value);
			Assert.Equal(new Vector3(0, -3, 0), hit.GetParameter("Relative Velocity").vector3Value);
			// A collision with no contacts sets Contact Point to zero rather than keeping the last
			// one.
			ball.SendMessage("OnCollisionEnter", new Collision(zone, Vector3.zero));
			Assert.Equal(Vector3.zero, hit.GetParameter("Contact Point").vector3Value);

			// For a trigger, Other is the object of the collider that left, here the ball.
			zone.SendMessage("OnTriggerExit", ball.GetComponent<Collider>());
			Assert.Same(zone, left.GetParameter("Source").objectValue);
			Assert.Same(ball, left.GetParameter("Other").objectValue);
		}

		[Fact]
		public void DragGivesTheMouseMovementSinceTheLastDragOrPress()
		{
			New();
			GameObject box = WithCollider("Box");
			Counted(box, typeof(OnMouseDrag));
			Parameter delta = box.GetComponent<OnMouseDrag>().GetParameter("Delta");

			Play();
			Input.mousePosition = new Vector3(10, 10, 0);
			// The press records the starting position, (10, 10).
			box.SendMessage("OnMouseDown");
			Input.mousePosition = new Vector3(15, 12, 0);
			box.SendMessage("OnMouseDrag");
			// From (10, 10) to (15, 12) the delta is (5, 2); the next drag, to (16, 12), is
			// measured only from the last drag, giving (1, 0).
			Assert.Equal(new Vector2(5, 2), delta.vector2Value);
			Input.mousePosition = new Vector3(16, 12, 0);
			box.SendMessage("OnMouseDrag");
			Assert.Equal(new Vector2(1, 0), delta.vector2Value);
			Assert.Equal(new Vector3(16, 12, 0), box.GetComponent<OnMouseDrag>().GetParameter("Mouse Position").vector3Value);
		}

		[Fact]
		public void UIProgramsSeeTheControlThePointerAndTheValues()
		{
			New();
			GameObject play = new GameObject("Play");
			play.AddComponent<Button>();
			Counted(play, typeof(OnClick));
			GameObject volume = new GameObject("Volume");
			Slider slider = volume.AddComponent<Slider>();
			Counted(volume, typeof(OnValueChange));
			// The slider's Value parameter is set to Float, so 0.25 is read as a float; the
			// toggle's is left alone, and its false value is expected as the string False.
			volume.GetComponent<OnValueChange>().GetParameter("Value").dataType = DataType.Float;
			GameObject sound = new GameObject("Sound");
			Toggle toggle = sound.AddComponent<Toggle>();
			Counted(sound, typeof(OnValueChange));
			GameObject name = new GameObject("Name");
			InputField input = name.AddComponent<InputField>();
			Counted(name, typeof(OnEndEdit));

			Play();
			// The click's position is taken from the pointer event, here (40, 50).
			Raise<IPointerClickHandler>(play, h => h.OnPointerClick(new PointerEventData { position = new Vector2(40, 50) }));
			OnClick click = play.GetComponent<OnClick>();
			Assert.Same(play, click.GetParameter("Source").objectValue);
			Assert.Equal(new Vector2(40, 50), click.GetParameter("Position").vector2Value);
			slider.value = 0.25f;
			Assert.Equal(0.25f, volume.GetComponent<OnValueChange>().GetParameter("Value").floatValue);
			toggle.isOn = false;
			Assert.Equal("False", sound.GetComponent<OnValueChange>().GetParameter("Value").stringValue);
			input.onEndEdit.Invoke("Ada");
			Assert.Same(name, name.GetComponent<OnEndEdit>().GetParameter("Source").objectValue);
			Assert.Equal("Ada", name.GetComponent<OnEndEdit>().GetParameter("Value").stringValue);
		}

		[Fact]
		public void ApplicationEventsRunTheirProgramsAndTheFirstResumeIsTheInit()
		{
			New();
			GameObject app = new GameObject("App");
			Variable inits = Counted(app, typeof(OnApplicationInit));
			Variable pauses = Counted(app, typeof(OnApplicationPause));
			Variable focuses = Counted(app, typeof(OnApplicationFocus));
			Variable quits = Counted(app, typeof(OnApplicationQuit));

			// Entering play mode sends the first unpause, which runs the init.
			Play();
			Assert.Equal((1, 0), (inits.intValue, pauses.intValue));
			GameObject control = Plugin.controlGameObject;
			// Application messages go to the control object, and the programs on App are expected
			// to hear them there.
			control.SendMessage("OnApplicationFocus", false);
			control.SendMessage("OnApplicationPause", true);
			control.SendMessage("OnApplicationQuit");
			Assert.Equal((1, 1, 1, 1), (inits.intValue, pauses.intValue, focuses.intValue, quits.intValue));
			// Paused and Focused hold the argument of the last message: true for the pause and
			// false for the focus.
			Assert.True(app.GetComponent<OnApplicationPause>().GetParameter("Paused").boolValue);
			Assert.False(app.GetComponent<OnApplicationFocus>().GetParameter("Focused").boolValue);
		}

		[Fact]
		public void ActivationAndDeactivationOfTheTargetRunTheirPrograms()
		{
			New();
			GameObject door = new GameObject("Door");
			GameObject watcher = new GameObject("Watcher");
			// Both programs sit on Watcher but listen to Door through _listeningTarget.
			Variable opened = Counted(watcher, typeof(OnActivate), "_listeningTarget", door);
			Variable closed = Counted(watcher, typeof(OnDeactivate), "_listeningTarget", door);

			Play();
			// Starting play does not count as an activation.
			Assert.Equal(0, opened.intValue);
			door.SetActive(false);
			Assert.Equal((0, 1), (opened.intValue, closed.intValue));
			Assert.Same(door, watcher.GetComponent<OnDeactivate>().GetParameter("Source").objectValue);
			door.SetActive(true);
			Assert.Equal((1, 1), (opened.intValue, closed.intValue));
			Assert.Same(door, watcher.GetComponent<OnActivate>().GetParameter("Source").objectValue);
		}

		[Fact]
		public void AnOnActivateProgramOnAnInactiveObjectRunsWhenAnActionActivatesIt()
		{
			New();
			GameObject door = new GameObject("Door");
			Variable opened = Counted(door, typeof(OnActivate));
			door.SetActive(false);
			GameObject lever = new GameObject("Lever");
			lever.AddComponent<OnStart>();
			// The door starts inactive with its own OnActivate program; activating it from the
			// lever's start program still runs that program once.
			Add<ActivateGameObject>(lever, "_target", door);

			Play();
			Assert.True(door.activeSelf);
			Assert.Equal(1, opened.intValue);
		}

		[Fact]
		public void OnProgramFinishSeesTheProgramThatFinished()
		{
			New();
			GameObject worker = new GameObject("Worker");
			Variable work = Var(worker, "Work", DataType.Integer, 0);
			OnStart job = worker.AddComponent<OnStart>();
			Add<IncrementVariableValue>(worker, "_variable", work);
			GameObject watcher = new GameObject("Watcher");
			// The watcher listens to Worker, so it runs when the OnStart program there finishes,
			// and its Program parameter then holds that program.
			Variable runs = Counted(watcher, typeof(OnProgramFinish), "_listeningTarget", worker);

			Play();
			Assert.Equal((1, 1), (work.intValue, runs.intValue));
			Assert.Same(job, watcher.GetComponent<OnProgramFinish>().GetParameter("Program").objectValue);
		}

		[Fact]
		public void OnParameterChangeRunsOnlyWhenAParameterInRangeChanges()
		{
			New();
			GameObject hero = new GameObject("Hero");
			Parameter health = Var<Parameter>(hero, "Health", DataType.Integer, 3);
			Variable runs = Counted(hero, typeof(OnParameterChange));
			OnParameterChange program = hero.GetComponent<OnParameterChange>();

			Play();
			// Setting the same 5 twice runs the program once, because the second set is not a
			// change.
			health.intValue = 5;
			health.intValue = 5;
			Assert.Equal(1, runs.intValue);
			// The Parameter parameter holds the parameter that changed.
			Assert.Same(health, program.GetParameter("Parameter").objectValue);
		}

		[Theory]
		[InlineData(EventListeningRange.GameObject, 1, 0, 0)]
		[InlineData(EventListeningRange.GameObjectHierarchy, 1, 1, 0)]
		[InlineData(EventListeningRange.SceneHierarchy, 1, 1, 1)]
		[InlineData(EventListeningRange.List, 0, 0, 1)]
		public void TheListeningRangeChoosesWhoseEventsRunTheProgram(EventListeningRange range, int target, int child, int listed)
		{
			New();
			GameObject parent = WithCollider("Target");
			GameObject inner = WithCollider("Child");
			inner.transform.SetParent(parent.transform);
			GameObject other = WithCollider("Other");
			GameObject manager = new GameObject("Manager");
			GameFlow.List list = manager.AddComponent<GameFlow.List>();
			list.dataType = DataType.Object;
			list.AddValue<UnityEngine.Object>(other);
			// Manager holds the program; the program listens to Target, and its list holds only
			// Other.
			Variable runs = Counted(manager, typeof(OnMouseDown), "_listeningRange", range, "_listeningTarget", parent, "_listeningList", list);

			Play();
			// Each object gets one OnMouseDown, and the number of runs it adds, 1 or 0, is
			// recorded.
			int[] seen = new[] { parent, inner, other }.Select(go =>
			{
				int before = runs.intValue;
				go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
				return runs.intValue - before;
			}).ToArray();
			// For example, GameObjectHierarchy hears Target and its Child but not Other, giving 1,
			// 1, 0, while List hears only Other.
			Assert.Equal(new[] { target, child, listed }, seen);
		}

		[Fact]
		public void ControllersKeepTheirSwitchesTheirRangeAndTheirRemovals()
		{
			// A controller switched off in the inspector stays off in play mode.
			New();
			ActivationController activation = new GameObject("Door").AddComponent<ActivationController>();
			ApplicationEventController application = new GameObject("App").AddComponent<ApplicationEventController>();
			activation.enabled = application.enabled = false;
			Play();
			Assert.False(activation.enabled || application.enabled);

			// Init and pause each follow their own flag.
			foreach ((bool init, bool pause, int inits, int pauses) in new[] { (false, true, 0, 2), (true, false, 1, 0) })
			{
				New();
				// With init off and pause on, the pause and the resume each run the pause program,
				// 2 runs in all, and nothing inits; with init on and pause off, only the first
				// resume at Play runs, and it runs the init.
				Set(Plugin.controlGameObject.AddComponent<ApplicationEventController>(), "_applicationInitEnabled", init, "_applicationPauseEnabled", pause);
				GameObject app = new GameObject("App");
				Variable initRuns = Counted(app, typeof(OnApplicationInit));
				Variable pauseRuns = Counted(app, typeof(OnApplicationPause));
				Play();
				Plugin.controlGameObject.SendMessage("OnApplicationPause", true);
				Plugin.controlGameObject.SendMessage("OnApplicationPause", false);
				Assert.Equal((inits, pauses), (initRuns.intValue, pauseRuns.intValue));
			}

			// Listening to Child's hierarchy hears neither its parent nor its sibling.
			New();
			GameObject level = WithCollider("Level");
			GameObject child = WithCollider("Child");
			GameObject enemy = WithCollider("Enemy");
			child.transform.SetParent(level.transform);
			enemy.transform.SetParent(level.transform);
			Variable runs = Counted(new GameObject("Listener"), typeof(OnMouseDown), "_listeningRange", EventListeningRange.GameObjectHierarchy, "_listeningTarget", child);
			Play();
			foreach (GameObject go in new[] { level, enemy, child }) go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			Assert.Equal(1, runs.intValue);

			// A scene-range program woken after an object was spawned hears that object too.
			New();
			// Only Late's counter is checked, so a count of one shows that Late heard Spawned.
			Counted(new GameObject("Early"), typeof(OnMouseDown), "_listeningRange", EventListeningRange.SceneHierarchy);
			GameObject late = new GameObject("Late");
			runs = Counted(late, typeof(OnMouseDown), "_listeningRange", EventListeningRange.SceneHierarchy);
			late.SetActive(false);
			Play();
			GameObject spawned = WithCollider("Spawned");
			late.SetActive(true);
			spawned.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			Assert.Equal(1, runs.intValue);

			// An On Pointer Enter program taken off its controller hears nothing more.
			New();
			GameObject button = new GameObject("Button");
			button.AddComponent<Button>();
			runs = Counted(button, typeof(OnPointerEnter));
			Play();
			// The program stays on the button; only its entry for PointerEnterEvent on the
			// UIEventController is removed.
			EventController.RemoveListenerFrom(button.GetComponent<OnPointerEnter>(), typeof(PointerEnterEvent), button.GetComponent<UIEventController>());
			Raise<IPointerEnterHandler>(button, h => h.OnPointerEnter(new PointerEventData()));
			Assert.Equal(0, runs.intValue);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ADisabledProgramOrControllerReceivesNothing(bool disableProgram)
		{
			New();
			GameObject box = WithCollider("Box");
			Variable runs = Counted(box, typeof(OnMouseDown));

			Play();
			// Either switch is turned off after Play, once the controller is there, and the
			// message then runs nothing.
			if (disableProgram)
			{
				box.GetComponent<OnMouseDown>().enabled = false;
			}
			else
			{
				box.GetComponent<MouseController>().enabled = false;
			}
			box.SendMessage("OnMouseDown");
			Assert.Equal(0, runs.intValue);
		}
	}
}
