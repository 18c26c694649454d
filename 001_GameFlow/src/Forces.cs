using UnityEngine;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Shows all the @GameFlow{Force} blocks defined in the inspected @UnityManual{GameObject}.
	/// </summary>
	[
		Help("en", "Shows all the @GameFlow{Force} blocks defined in the inspected @UnityManual{GameObject}."),
		Help("es", "Muestra todos los bloques @GameFlow{Force} definidos en el @UnityManual{GameObject} inspeccionado.")
	]
	[
		DisallowMultipleComponent,
		AddComponentMenu("GameFlow/Internal/Containers/Forces"),
		PluginIcon
	]
	public class Forces: Container, IBlockContainer, IForceContainer, ITool
	{
		[SerializeField]
		private List<Force> _forces = new List<Force>();

		public List<Force> GetForces()
		{
			return _forces;
		}

		/// <summary>
		/// Hook for subclasses, called after a force is stored.
		/// </summary>
		public virtual void ForceAdded(Force force) {}

		public override bool Contains(Block block)
		{
			Force force = block as Force;
			return force != null && _forces.Contains(force);
		}
	}
}
