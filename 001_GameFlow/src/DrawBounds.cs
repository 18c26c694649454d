/*
 * Draws a wire box as a gizmo around one of three sources, a Transform, a MeshRenderer or a
 * Collider, as _targetType selects. Each source and both colours come from a Variable or from the
 * serialized field beside it. Execute picks the source and the colour, then passes the box to the
 * virtual Draw, which subclasses override to change the shape drawn. OnReset fills all three
 * sources from the action's own GameObject.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Draw Bounds")]
    [Help("en", "Draws the bounding box of the specified @UnityManual{Transform}.")]
    [Help("es", "Dibuja la caja que delimita al @UnityManual{Transform} especificado.")]
    public class DrawBounds
        : DrawGizmosAction
    {
        /// <summary>
        /// Selects which source field Execute reads; the other two are ignored even when set.
        /// </summary>
        public enum TargetType
        {
            Transform,
            Mesh,
            Collider
        }

        [SerializeField]
        private TargetType _targetType;

        [SerializeField]
        private Transform _transform;

        [SerializeField]
        private Variable _transformVar;

        [SerializeField]
        private MeshRenderer _mesh;

        [SerializeField]
        private Variable _meshVar;

        [SerializeField]
        private Collider _collider;

        [SerializeField]
        private Variable _colliderVar;

        /// <summary>
        /// Both default colours are yellow, and the selected one is three times as opaque, 0.75
        /// alpha against 0.25.
        /// </summary>
        [SerializeField]
        private Color _selectedColor = new Color(1, 1, 0, 0.75f);

        [SerializeField]
        private Color _unselectedColor = new Color(1, 1, 0, 0.25f);

        [SerializeField]
        private Variable _selectedColorVar;

        [SerializeField]
        private Variable _unselectedColorVar;

        public TargetType targetType
        {
            get
            {
                return _targetType;
            }
        }

        public Transform transform
        {
            get
            {
                return (_transformVar.GetValueAsComponent(_transform, typeof(Transform)) as Transform);
            }
        }

        public MeshRenderer mesh
        {
            get
            {
                return (_meshVar.GetValueAsComponent(_mesh, typeof(MeshRenderer)) as MeshRenderer);
            }
        }

        /// <summary>
        /// The Collider source, read when targetType is Collider.
        /// </summary>
        public Collider target
        {
            get
            {
                return (_colliderVar.GetValueAsComponent(_collider, typeof(Collider)) as Collider);
            }
        }

        public Color selectedColor
        {
            get
            {
                return _selectedColorVar.GetValue(_selectedColor);
            }
        }

        public Color unselectedColor
        {
            get
            {
                return _unselectedColorVar.GetValue(_unselectedColor);
            }
        }

        /// <summary>
        /// Draws the box of the source chosen by targetType, in the selected colour when the engine
        /// draws the gizmos of the selected object; a missing source draws nothing. A Transform has
        /// no extent of its own, so its box is the unit cube that its position and scale make.
        /// </summary>
        public override void Execute()
        {
            // All three sources are read up front, though only the one that targetType names is
            // used.
            Transform t = transform;
            MeshRenderer m = mesh;
            Collider c = target;
            Bounds bounds;

            if (targetType == TargetType.Transform && t != null)
            {
                // Example: a Transform at (0, 1, 0) with lossy scale (2, 2, 2) gives a box from
                // (-1, 0, -1) to (1, 2, 1).
                bounds = new Bounds(t.position, t.lossyScale);
            }
            else if (targetType == TargetType.Mesh && m != null)
            {
                // Renderer and Collider bounds are world-space, axis-aligned boxes, so a rotated
                // object is drawn as the larger box that encloses it.
                bounds = m.bounds;
            }
            else if (targetType == TargetType.Collider && c != null)
            {
                bounds = c.bounds;
            }
            else
            {
                return;
            }

            Gizmos.color = DrawGizmosProgram.selected ? selectedColor : unselectedColor;
            Draw(bounds);
        }

        /// <summary>
        /// Draws the box as a wire cube.
        /// </summary>
        protected virtual void Draw(Bounds bounds)
        {
            Gizmos.DrawWireCube(bounds.center, bounds.size);
        }

        protected override void OnReset()
        {
            // GetComponent yields null where the object lacks that component, so a missing
            // collider or renderer leaves that source empty and Execute draws nothing for it.
            _transform = gameObject.GetComponent<Transform>();
            _collider = gameObject.GetComponent<Collider>();
            _mesh = gameObject.GetComponent<MeshRenderer>();
        }
    }
}
