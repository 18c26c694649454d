/*
 * Copies one value from a Transform into an output Variable each time the action executes. The
 * value is a position, Euler rotation or scale, local or world, either as a whole Vector3 or as a
 * single axis float. Execute first settles which Transform to read, then a switch on the
 * serialized Property picks the getter and hands the result to the output's SetValue. Nothing is
 * written when there is no output, when no Transform resolves, or when a separator member is
 * selected.
 */
namespace GameFlow
{
    using UnityEngine;

    /// <summary>
    /// Reads one Transform property into the output variable; a bound variable wins over the
    /// direct field.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Transform Property")]
    [Help("en", "Gets a property of the specified @UnityManual{Transform} component.")]
    [Help("es", "Lee una propiedad del componente @UnityManual{Transform} especificado.")]
    public class GetTransformProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Per-axis members come first with Sep entries between the groups, and the whole-vector
        /// members follow at the end. The switch has no case for any Sep member, so choosing one
        /// leaves the output untouched.
        /// </summary>
        public enum Property
        {
            LocalPositionX,
            LocalPositionY,
            LocalPositionZ,
            Sep1,
            WorldPositionX,
            WorldPositionY,
            WorldPositionZ,
            Sep2,
            LocalRotationX,
            LocalRotationY,
            LocalRotationZ,
            Sep3,
            WorldRotationX,
            WorldRotationY,
            WorldRotationZ,
            Sep4,
            LocalScaleX,
            LocalScaleY,
            LocalScaleZ,
            Sep5,
            WorldScaleX,
            WorldScaleY,
            WorldScaleZ,
            LocalPosition,
            WorldPosition,
            LocalRotation,
            WorldRotation,
            LocalScale,
            WorldScale
        }

        /// <summary>
        /// Transform read directly when no source variable is assigned.
        /// </summary>
        [SerializeField]
        private Transform _source;

        /// <summary>
        /// When assigned, this variable decides the source even if _source is also set.
        /// </summary>
        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        [SerializeField]
        private Variable _output;

        public override void Execute()
        {
            // Without an output variable there is nowhere to store the result, so the Transform is
            // not even looked up.
            if (_output == null) return;
            Transform source = _source;

            // Get the transform from indirection
            if (source == null || _sourceVar != null)
            {
                // A resolved value that is not a Transform becomes null through the as cast, and
                // the action then ends without writing anything.
                source = _sourceVar.GetValueAsComponent(_source, typeof(Transform)) as Transform;
                if (source == null) return;
            }

            switch (_property)
            {
                case Property.LocalPosition:
                    _output.SetValue(source.localPosition);
                    break;

                case Property.LocalPositionX:
                    _output.SetValue(source.localPosition.x);
                    break;

                case Property.LocalPositionY:
                    _output.SetValue(source.localPosition.y);
                    break;

                case Property.LocalPositionZ:
                    _output.SetValue(source.localPosition.z);
                    break;

                case Property.WorldPosition:
                    _output.SetValue(source.position);
                    break;

                case Property.WorldPositionX:
                    _output.SetValue(source.position.x);
                    break;

                case Property.WorldPositionY:
                    _output.SetValue(source.position.y);
                    break;

                case Property.WorldPositionZ:
                    _output.SetValue(source.position.z);
                    break;

                // Rotations are Euler angles in degrees as Unity returns them, normalized to
                // 0–360, so a local rotation of -90 degrees about X reads back as 270.
                case Property.LocalRotation:
                    _output.SetValue(source.localEulerAngles);
                    break;

                case Property.LocalRotationX:
                    _output.SetValue(source.localEulerAngles.x);
                    break;

                case Property.LocalRotationY:
                    _output.SetValue(source.localEulerAngles.y);
                    break;

                case Property.LocalRotationZ:
                    _output.SetValue(source.localEulerAngles.z);
                    break;

                case Property.WorldRotation:
                    _output.SetValue(source.eulerAngles);
                    break;

                case Property.WorldRotationX:
                    _output.SetValue(source.eulerAngles.x);
                    break;

                case Property.WorldRotationY:
                    _output.SetValue(source.eulerAngles.y);
                    break;

                case Property.WorldRotationZ:
                    _output.SetValue(source.eulerAngles.z);
                    break;

                case Property.LocalScale:
                    _output.SetValue(source.localScale);
                    break;

                case Property.LocalScaleX:
                    _output.SetValue(source.localScale.x);
                    break;

                case Property.LocalScaleY:
                    _output.SetValue(source.localScale.y);
                    break;

                case Property.LocalScaleZ:
                    _output.SetValue(source.localScale.z);
                    break;

                // lossyScale is the world scale Unity derives from the parent chain; with an
                // unrotated parent scaled 2 and a local scale of 3, WorldScaleX gives 6.
                case Property.WorldScale:
                    _output.SetValue(source.lossyScale);
                    break;

                case Property.WorldScaleX:
                    _output.SetValue(source.lossyScale.x);
                    break;

                case Property.WorldScaleY:
                    _output.SetValue(source.lossyScale.y);
                    break;

                case Property.WorldScaleZ:
                    _output.SetValue(source.lossyScale.z);
                    break;
            }
        }
    }
}
