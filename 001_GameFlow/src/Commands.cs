/*
 * Keeps an ordered, serialized list of Command blocks for one GameObject and answers membership
 * and id lookups. Command.SetContainer fills it through GetCommands, which returns the live list,
 * so callers edit it in place.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Shows all the @GameFlow{Command} blocks defined in the inspected @UnityManual{GameObject}.
	/// </summary>
	[
		Help("en", "Shows all the @GameFlow{Command} blocks defined in the inspected @UnityManual{GameObject}."),
		Help("es", "Muestra todos los bloques @GameFlow{Command} definidos en el @UnityManual{GameObject} inspeccionado.")
	]
	[
		DisallowMultipleComponent,
		AddComponentMenu("GameFlow/Internal/Containers/Commands"),
		PluginIcon
	]
	public class Commands: Container, IBlockContainer, ICommandContainer, ITool
	{
		[SerializeField]
		private List<Command> _commands = new List<Command>();

		[SerializeField]
		private bool _editorMode = true;

		public List<Command> GetCommands()
		{
			return _commands;
		}

		public virtual void CommandAdded(Command command) {}

		/// <summary>
		/// Null or non-Command blocks always give false; otherwise membership is tested against the
		/// list, not the GameObject's components.
		/// </summary>
		public override bool Contains(Block block)
		{
			Command command = block as Command;
			return command != null && _commands.Contains(command);
		}

		/// <summary>
		/// Searches the GameObject's Command components rather than _commands, returning the first
		/// whose id is equal under ordinal string comparison; null input or no match gives null.
		/// </summary>
		public static Command GetCommandById(string id, GameObject go)
		{
			if (id == null || go == null)
			{
				return null;
			}

			foreach (Command command in go.GetComponents<Command>())
			{
				if (command != null && command.id == id)
				{
					return command;
				}
			}

			return null;
		}
	}
}
