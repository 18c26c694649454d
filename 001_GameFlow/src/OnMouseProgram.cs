/*
 * Base for mouse event programs. On reset they declare a Source parameter (a GameObject) and a
 * Mouse Position parameter (a Vector3), then look both up lazily by name and fill them from each
 * incoming MouseEvent.
 */
using UnityEngine;

namespace GameFlow {
    public abstract class OnMouseProgram : EventProgram {
        Parameter _sourceParam;

        Parameter _positionParam;

        protected Parameter sourceParam {
            get {
                if (_sourceParam == null) {
                    // Looked up once and cached; the name must match the one registered in
                    // OnReset.
                    _sourceParam = GetParameter("Source");
                }

                return _sourceParam;
            }
        }

        protected Parameter positionParam {
            get {
                if (_positionParam == null) {
                    _positionParam = GetParameter("Mouse Position");
                }

                return _positionParam;
            }
        }

        protected override void OnReset() {
            base.OnReset();
            ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
            ParameterUtils.AddParameter(this, "Mouse Position", DataType.Vector3);
        }

        protected override void CacheParameters() {
            CacheParameter(sourceParam);
            CacheParameter(positionParam);
        }

        protected override void SetParameters(EventObject e) {
            var ev = e as MouseEvent;
            sourceParam.SetValue(ev.source);
            positionParam.SetValue(ev.position);
        }
    }
}
