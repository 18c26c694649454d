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
        /// When reset, it takes a Force from the owning object, or null if there is none.
        /// </summary>
        protected override void OnReset()
        {
            _force = gameObject.GetComponent<Force>();
        }
    }
}
