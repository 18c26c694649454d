/*
 * Base for pointer event programs that declare a GameObject Source and a Vector2 Position on reset
 * and cache both lookups by name. Unlike the Vector3 Mouse Position used by the mouse programs,
 * this position is two-dimensional.
 */
using UnityEngine;

namespace GameFlow {
    public abstract class PointerEventProgram : EventProgram {
        Parameter _sourceParam;
        Parameter _positionParam;

        public Parameter sourceParam {
            get {
                if (_sourceParam == null) {
                    _sourceParam = GetParameter("Source");
                }

                return _sourceParam;
            }
        }

        public Parameter positionParam {
            get {
                if (_positionParam == null) {
                    // The name Position must match the parameter added in OnReset.
                    _positionParam = GetParameter("Position");
                }

                return _positionParam;
            }
        }

        protected override void OnReset() {
            base.OnReset();
            ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
            ParameterUtils.AddParameter(this, "Position", DataType.Vector2);
        }

        protected override void CacheParameters() {
            CacheParameter(sourceParam);
            CacheParameter(positionParam);
        }
    }
}
