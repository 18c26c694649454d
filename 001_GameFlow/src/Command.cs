/*
 * Command is a block holding an id, a description that may come from a variable, and a program
 * reference. On reset it places itself into a command container on the same GameObject and then
 * gives itself a random id if none is set. Placement reads the shared BlockInsertion state, and
 * clears it once the command has been placed.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Defines a command.
	/// </summary>
	[
		Help("en", "Defines a command."),
		Help("es", "Define un comando.")
	]
	[
		AddComponentMenu("GameFlow/Tools/Command"),
		PluginIcon
	]
	public class Command: Block, IIdentifiable, IVariableFriendly
	{
		[SerializeField]
		private Variable _descriptionVar;

		[SerializeField]
		private Program _program;

		[SerializeField]
		private bool _descriptionFoldout;

		[SerializeField]
		private string _id = string.Empty;

		[SerializeField]
		private string _description = "Command description.";

		public string id
		{
			get { return _id; }
		}

		public string description
		{
			// Reads the text through _descriptionVar, handing it the serialized _description; the
			// getter dereferences _descriptionVar directly, so that field must be assigned before
			// description is read.
			get { return _descriptionVar.GetValue(_description); }
		}

		public Program program
		{
			get { return _program; }
		}

		void Awake() {}

		void Start() {}

		protected override void OnReset()
		{
			// Placement runs before the id check, so a command gets a container even when it
			// already carries an id.
			SetContainer();

			if (_id == string.Empty)
			{
				// The integer overload of Random.Range excludes its upper bound, so generated ids
				// run from Command1000 to Command9998, for example Command4821.
				_id = "Command" + UnityEngine.Random.Range(1000, 9999);
			}
		}

		private void SetContainer()
		{
			if (container != null || !BlockInsertion.enabled)
			// If the command already has a container or insertion is disabled...
			{
				// ...do nothing
				return;
			}

			ICommandContainer c = BlockInsertion.target as ICommandContainer;

			// Any target that is not an ICommandContainer is ignored in favour of this
			// GameObject's Commands component, which is created if absent; Commands disallows
			// multiple instances, so there is at most one.
			if (c == null)
			// If insertion target is not a container...
			{
				// ...get or add one

				c = gameObject.GetComponent<Commands>();

				if (c == null)
				{
					c = gameObject.AddComponent<Commands>();
				}
			}

			// A negative index appends, and only if the command is not already listed, so repeated
			// resets do not add it twice; a non-negative index inserts with no such check and must
			// not exceed the list's count, or List.Insert throws.
			if (BlockInsertion.index < 0)
			// If insertion index has a wrong value...
			{
				if (!c.GetCommands().Contains(this))
				{
					c.GetCommands().Add(this);
					c.CommandAdded(this);
					c.SetDirty(true);
				}
			}
			else
			{
				c.GetCommands().Insert(BlockInsertion.index, this);
				c.CommandAdded(this);
				c.SetDirty(true);
			}

			// Once set, container makes later SetContainer calls return at the first check.
			container = c as UnityEngine.Object;

			// Insertion complete
			BlockInsertion.Reset();
		}

		public string GetIdForControls()
		{
			return id;
		}

		public string GetIdForSelectors()
		{
			return id;
		}

		public virtual string GetTypeForSelectors()
		{
			return "Command";
		}

		/// <summary>
		/// Hides this component in the inspector each time the editor validates it.
		/// </summary>
		void OnValidate()
		{
			HideInInspector();
		}
	}
}
