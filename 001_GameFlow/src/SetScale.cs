/*
 * Changes a Transform's localScale, either from a Vector3 (set or added) or by multiplying by a
 * single factor. Which path runs is chosen by inputType, and each path ends by merging its result
 * into the current scale under the mask.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the scale of the specified object.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Scale")]
    [Help("en", "Sets the scale of the specified object.")]
    [Help("es", "Modifica el tamaño del objeto especificado.")]
    public class SetScale : TransformAction
    {
        public enum ScaleInputType
        {
            Vector3,
            Factor
        }

        [SerializeField] private ScaleInputType _inputType = default(ScaleInputType);
        [SerializeField] private Vector3 _scale = default(Vector3);
        /// <summary>
        /// Defaults to 0, so the Factor path with no variable bound sets every axis allowed by the
        /// mask to zero.
        /// </summary>
        [SerializeField] private float _factor = 0;
        [SerializeField] private Variable _inputTypeVar;
        [SerializeField] private Variable _scaleVar;
        [SerializeField] private Variable _factorVar;

        /// <summary>
        /// Read through the Enum overload and cast back, so the variable must hold a
        /// ScaleInputType.
        /// </summary>
        public ScaleInputType inputType { get { return (ScaleInputType)_inputTypeVar.GetValue((Enum)_inputType); } }
        public Vector3 scale { get { return _scaleVar.GetValue(_scale); } }
        public float factor { get { return _factorVar.GetValue(_factor); } }

        public override void Execute()
        {
            switch (inputType)
            {
                case ScaleInputType.Vector3:
                    Execute(target, scale, relative, multiplier, mask);
                    break;
                case ScaleInputType.Factor:
                    Execute(target, factor, mask);
                    break;
            }
        }

        /// <summary>
        /// Absolute mode takes scale as is; relative mode adds scale times multiplier. For example,
        /// localScale (1,1,1) with scale (0.5,0,0) and multiplier 2 gives (2,1,1) before masking.
        /// </summary>
        public static void Execute(Transform t, Vector3 scale, bool relative, float multiplier, Vector3 mask)
        {
		    if (t == null)
		    {
			    return;
		    }
            Vector3 result = relative ? (t.localScale + scale * multiplier) : scale;
            t.localScale = t.localScale.Masked(result, mask);
        }

        /// <summary>
        /// Ignores relative and multiplier. For example, localScale (2,3,4) with factor 0.5 gives
        /// (1,1.5,2) before masking.
        /// </summary>
        public static void Execute(Transform t, float factor, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }
            Vector3 result = t.localScale * factor;
            t.localScale = t.localScale.Masked(result, mask);
        }
    }
}
