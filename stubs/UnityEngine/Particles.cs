// Stand-in for the Unity engine, which is not on these machines: particles. Nothing is emitted, so
// there is nothing to clear.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Clear() {}
	}

	/// <summary>The old particle component, which is not a Behaviour but has its own enabled flag.</summary>
	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;

		public void ClearParticles() {}
	}
}
