/*
 * Base for trigger event programs that declare Source and Other GameObject parameters, cache their
 * lookups by name, and copy both values from each TriggerEvent.
 */
using UnityEngine;

namespace GameFlow {
    public abstract class OnTriggerProgram : EventProgram {
        Parameter _sourceParam;
        Parameter _otherParam;

        public Parameter sourceParam {
            get {
                if (_sourceParam == null) {
                    _sourceParam = GetParameter("Source");
                }

                return _sourceParam;
            }
        }

        public Parameter otherParam {
            get {
                if (_otherParam == null) {
                    _otherParam = GetParameter("Other");
                }

                return _otherParam;
            }
        }

        protected override void OnReset() {
            base.OnReset();
            ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
            ParameterUtils.AddParameter(this, "Other", DataType.Object, typeof(GameObject));
        }

        protected override void SetParameters(EventObject e) {
            var ev = e as TriggerEvent;
            sourceParam.SetValue(ev.source);
            // Other is stored as the GameObject that owns ev.other, matching the GameObject type
            // declared for it in OnReset, while the source is stored as given.
            otherParam.SetValue(ev.other.gameObject);
        }
    }
}
