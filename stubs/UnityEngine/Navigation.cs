// Stand-in for the Unity engine, which is not on these machines: navigation. Nothing walks: an agent
// remembers the destination it was given.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination { get; set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
	}
}
