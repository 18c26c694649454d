using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the destination of the specified @UnityManual{NavMeshAgent} component.")]
    [Help("es", "Fija el destino del componente @UnityManual{NavMeshAgent} especificado.")]
    [AddComponentMenu("GameFlow/Actions/Set NavMesh Agent Destination")]
    public class SetNavMeshAgentDestination : Action
    {
        /// <summary>
        /// Represents the possible types of destinations. 
        /// </summary>
        public enum DestinationType
        {
            /// <summary>
            /// The destination will be the position of the assigned @UnityAPI{Transform}.
            /// </summary>
            Transform,
            
            /// <summary>
            /// The destination will be the assigned 3D world @UnityAPI{Vector3} position.
            /// </summary>
            Vector3,
        }

        [SerializeField] NavMeshAgent _agent;
        [SerializeField] Variable _agentVar;
        [SerializeField] DestinationType _destinationType;
        [SerializeField] Transform _destinationTransform;
        [SerializeField] Vector3 _destinationVector3;
        [SerializeField] Variable _destinationVar;

        /// <summary>
        /// The agent whose destination will be assigned.
        /// </summary>
        public NavMeshAgent agent
        {
            // The serialized _agent is passed as the fallback, so the getter's result comes from
            // _agentVar.GetValue; the cast yields null if that result is not a NavMeshAgent.
            get { return _agentVar.GetValue(_agent) as NavMeshAgent; }
        }

        /// <summary>
        /// The destination @UnityAPI{Transform} to assign.
        /// </summary>
        public Transform destinationTransform
        {
            get { return _destinationVar.GetValueAsComponent(_destinationTransform, typeof(Transform)) as Transform; }
        }

        /// <summary>
        /// The destination 3D world @UnityAPI{Vector3} position to assign.
        /// </summary>
        public Vector3 destinationVector3
        {
            get { return _destinationVar.GetValue(_destinationVector3); }
        }

        protected override void OnReset()
        {
            _agent = gameObject.GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
        }

        public override void Execute()
        {
            // Only the branch matching _destinationType is read, so the Transform and Vector3
            // fields can both hold values without interfering; an enum value outside the two cases
            // does nothing.
            switch (_destinationType)
            {
                case DestinationType.Transform:

                    Execute(agent, destinationTransform);

                    break;

                case DestinationType.Vector3:

                    Execute(agent, destinationVector3);

                    break;
            }            
        }

        /// <summary>
        /// Assigns the destination of an agent given a @UnityAPI{Transform} destination.
        /// </summary>
        /// <param name="agent">The agent whose destination will be assigned.</param>
        /// <param name="destination">The destination @UnityAPI{Transform} to assign.</param>
        public static void Execute(NavMeshAgent agent, Transform destination)
        {
            // Missing agent or missing destination Transform makes this a silent no-op rather than
            // an error.
            if (agent != null && destination != null)
            {
                // The Transform's position is sampled once here, so the agent does not follow the
                // Transform if it moves afterwards.
                agent.SetDestination(destination.position);
            }
        }

        /// <summary>
        /// Assigns the destination of an agent given a 3D world @UnityAPI{Vector3} destination.
        /// </summary>
        /// <param name="agent">The agent whose destination will be assigned.</param>
        /// <param name="destination">The destination 3D world position to assign.</param>
        public static void Execute(NavMeshAgent agent, Vector3 destination)
        {
            // A Vector3 cannot be null, so only the agent is checked; the zero vector is a valid
            // destination.
            if (agent != null)
            {
                agent.SetDestination(destination);
            }
        }
    }
}
