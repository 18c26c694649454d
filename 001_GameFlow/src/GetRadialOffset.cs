/*
 * Computes a point on a circle around a center Transform and writes it to an output Variable. Each
 * setting is read through a property that passes its inline field to the paired Variable's getter.
 * Execute turns the angle from degrees into sine and cosine components scaled by the radius and
 * places them on the plane picked by the axis. It then either maps the offset through the center's
 * transform or adds the center's position.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve una posición relativa en un círculo centrado en el objeto especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Radial Offset")]
    [Help("en", "Get an offset in a circle centered on the specified object.")]
    [Help("es", "Devuelve una posición relativa en un círculo centrado en el objeto especificado.")]
    public class GetRadialOffset : Action, IExecutableInEditor
    {
        [SerializeField] private Transform _center;
        [SerializeField] private Variable _centerVar;
        [SerializeField] private float _radius;
        [SerializeField] private Variable _radiusVar;
        [SerializeField] private Axis _axis = Axis.Y;
        [SerializeField] private Variable _axisVar;
        [SerializeField] private float _angle;
        [SerializeField] private Variable _angleVar;
        [SerializeField] private Space _space;
        [SerializeField] private Variable _spaceVar;
        [SerializeField] private Variable _output;

        public Transform center { get { return _centerVar.GetValueAsComponent(_center, typeof(Transform)) as Transform; } }
        public float radius { get { return _radiusVar.GetValue(_radius); } }
        public Axis axis { get { return (Axis)_axisVar.GetValue(_axis); } }
        public float angle { get { return _angleVar.GetValue(_angle); } }
        public Space space { get { return (Space)_spaceVar.GetValue(_space); } }

        protected override void OnReset()
        {
            // On reset the center defaults to this component's own Transform.
            _center = gameObject.GetComponent<Transform>();
        }

        public override void Execute()
        {
            if (_output == null)
                return;

            // Gets the center of our circle.
            var _center = center;

            if (_center == null)
                return;

            // Gets the radius.
            float _radius = radius;
            
            // Create the offset.
            Vector3 _offset  = Vector3.zero;
            // Worked example: angle 90 and radius 2 give angle_x 2 and angle_y about 0, so Axis.Y
            // yields (2, 0, 0), while angle 0 yields (0, 0, 2).
            float angle_x = Mathf.Sin(angle * Mathf.Deg2Rad) * _radius;
            float angle_y = Mathf.Cos(angle * Mathf.Deg2Rad) * _radius;

            switch(axis)
            {
                case Axis.X :    _offset = new Vector3(0, angle_y, -angle_x); break;
                case Axis.Y :    _offset = new Vector3(angle_x, 0, angle_y); break;
                case Axis.Z :    _offset = new Vector3(angle_x, angle_y, 0); break;    		
            }

            // Self space runs the offset through TransformPoint, so the center's rotation and
            // scale shape the circle. Otherwise the circle stays aligned to the world axes and is
            // only moved to the center.
            if (space == Space.Self)
                _offset = _center.TransformPoint(_offset);
            else
                _offset += center.position;

            // Store the result.
            _output.SetValue(_offset);
        }
    }
}
