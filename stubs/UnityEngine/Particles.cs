// Stand-in for the Unity engine, which is not on these machines: particles. Nothing is emitted; a
// clear is only counted.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public void Clear() { clearCount++; }

		/// <summary>The stand-in's own record of how many times Clear was called.</summary>
		public int clearCount { get; private set; }
	}

	/// <summary>The old particle component, which is not a Behaviour but has its own enabled flag.</summary>
	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;

		public void ClearParticles() { clearCount++; }

		/// <summary>The stand-in's own record of how many times ClearParticles was called.</summary>
		public int clearCount { get; private set; }
	}
}
