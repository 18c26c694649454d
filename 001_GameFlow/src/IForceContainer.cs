using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// An object that holds forces.
	/// </summary>
	public interface IForceContainer
	{
		List<Force> GetForces();
		void ForceAdded(Force force);
		void SetDirty(bool dirty);
		bool Contains(Block block);
	}
}
