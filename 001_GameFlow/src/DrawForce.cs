using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Holds settings for drawing a Force gizmo.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Draw Force")]
    [Help("en", "Draws the specified @GameFlow{Force}.")]
    [Help("es", "Dibuja la fuerza (@GameFlow{Force}) especificada.")]
    public class DrawForce
        : DrawGizmosAction
    {
        [SerializeField]
        private Force _force;

        [SerializeField]
        private Variable _forceVar;

        /// <summary>
        /// A clear selected color by default, so only the white unselected drawing shows.
        /// </summary>
        [SerializeField]
        private Color _selectedColor = Color.clear;

        [SerializeField]
        private Color _unselectedColor = Color.white;

        [SerializeField]
        private Variable _selectedColorVar;

        [SerializeField]
        private Variable _unselectedColorVar;

        public Force force
        {
            get
            {
                return _forceVar.GetValue(_force) as Force;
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
        /// Draws the force as a line along its direction, magnitude times scale long, in the
        /// selected colour when the engine draws the gizmos of the selected object. The anchor
        /// puts the Force's object at the line's start, middle or end.
        /// </summary>
        public override void Execute()
        {
            Force f = force;

            if (f == null)
            {
                return;
            }

            Vector3 line = f.direction * (f.magnitude * f.scale);
            // Start, Middle and End are 0, 1 and 2, so the line starts that many half lines back.
            Vector3 start = f.transform.position - line * ((int)f.anchor * 0.5f);
            Gizmos.color = DrawGizmosProgram.selected ? selectedColor : unselectedColor;
            Gizmos.DrawLine(start, start + line);
        }

        /// <summary>
        /// When reset, it takes a Force from the owning object, or null if there is none.
        /// </summary>
        protected override void OnReset()
        {
            _force = gameObject.GetComponent<Force>();
        }
    }
}
