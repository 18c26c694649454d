/*
 * Reads one property of a GameFlow Ray, taken from the inline field or its Variable, and writes it
 * to the output Variable. Most properties are copied directly; End is computed from the origin,
 * the direction and the length.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Lee una propiedad del rayo (@GameFlow{Ray}) especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Ray Property")]
    [Help("en", "Get a property of the specified @GameFlow{Ray}.")]
    [Help("es", "Lee una propiedad del rayo (@GameFlow{Ray}) especificado.")]
    public class GetRayProperty : Action, IExecutableInEditor
    {
        public enum Property { Color, Direction, Enabled, End, Id, Length, Origin }
        
        [SerializeField] private Ray _ray;
        [SerializeField] private Variable _rayVar;
        [SerializeField] private Variable _output;
        [SerializeField] private Property _property = Property.Direction;

        public override void Execute()
        {
            if (_output == null)
                return;
            
            var _ray = _rayVar.GetValue(this._ray) as Ray;
            if (_ray == null)
                return;
            
            switch (_property)
            {
                case Property.Color : _output.SetValue(_ray.color); break;
                case Property.Direction : _output.SetValue(_ray.direction); break;
                // Enabled is read from the ray's enabledInEditor member.
                case Property.Enabled : _output.SetValue(_ray.enabledInEditor); break;
                // The direction is normalized first, so End lies exactly length units from the
                // origin: origin (0,0,0), direction (0,0,2) and length 5 give (0,0,5).
                case Property.End : _output.SetValue(_ray.origin + _ray.direction.normalized * _ray.length); break;
                case Property.Id : _output.SetValue(_ray.id); break;
                case Property.Length : _output.SetValue(_ray.length); break;
                case Property.Origin : _output.SetValue(_ray.origin); break;
            }
        }
    }
}
