/*
 * Reads one property of a GameFlow RaycastHit object, taken from the inline field or its Variable,
 * and writes the value to the output Variable. The Property enum picks the field, and the switch
 * in Execute maps each member to one getter. Nothing is written when no hit is resolved.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Lee una propiedad del objeto RaycastHit especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Raycast Hit Property")]
    [Help("en", "Get a property of the specified RaycastHit object.")]
    [Help("es", "Lee una propiedad del objeto RaycastHit especificado.")]
    public class GetRaycastHitProperty : Action, IExecutableInEditor
    {
        public enum Property
        {
            /// <summary>
            /// Unity serializes enum members by value, so reordering them changes what saved
            /// components select.
            /// </summary>
            Barycenter, Collider, Distance, GameObject, ImpactPoint, LightmapCoord, Normal, Rigidbody, TextureCoord, TextureCoord2, Transform, TriangleIndex
        }
        
        [SerializeField] private RaycastHit _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        public override void Execute()
        {
            // The as cast yields null when the Variable holds something that is not a RaycastHit,
            // and Execute then returns.
            var _hit = _sourceVar.GetValue(_source) as RaycastHit;
            if (_hit == null)
                return;
            
            switch (_property)
            {
                case Property.Barycenter : _output.SetValue(_hit.barycenter); break;
                case Property.Collider : _output.SetValue(_hit.collider); break;
                case Property.Distance : _output.SetValue(_hit.distance); break;
                case Property.GameObject : _output.SetValue(_hit.gameObject); break;
                case Property.ImpactPoint : _output.SetValue(_hit.impactPoint); break;
                case Property.LightmapCoord : _output.SetValue(_hit.lightmapCoord); break;
                case Property.Normal : _output.SetValue(_hit.normal); break;
                case Property.Rigidbody : _output.SetValue(_hit.rigidbody); break;
                case Property.TextureCoord : _output.SetValue(_hit.textureCoord); break;
                case Property.TextureCoord2 : _output.SetValue(_hit.textureCoord2); break;
                case Property.Transform : _output.SetValue(_hit.transform); break;
                case Property.TriangleIndex : _output.SetValue(_hit.triangleIndex); break;
            }
        }
    }
}
