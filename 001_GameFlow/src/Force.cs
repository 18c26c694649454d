/*
 * Describes a force block: a magnitude and a local direction, each optionally supplied by a linked
 * Variable, plus an anchor, a scale and a display color. On reset, the component disables itself.
 * It links itself into a force container, taken from the pending BlockInsertion target or else
 * from a Forces component on the same GameObject, which is added if missing. It also gets a random
 * id if it has none. The direction getter converts the stored local vector to world space through
 * this object's transform, and the faded unselected color is cached and recomputed wherever the
 * base color may change.
 */
using System;
using UnityEngine;

namespace GameFlow {
    [Help("en", "Defines a force.")]
    [Help("es", "Define una fuerza.")]
    [PluginIcon]
    [AddComponentMenu("GameFlow/Tools/Force")]
    public class Force : Block, IIdentifiable, ITool, IVariableFriendly {
        public enum ForceAnchor {
            Start,
            Middle,
            End
        }

        [SerializeField]
        Variable _magnitudeVar;

        [SerializeField]
        Variable _directionVar;

        Color _unselectedColor;

        [SerializeField]
        ForceAnchor _anchor;

        [SerializeField]
        string _id = string.Empty;
        public string id {
            get {
                return _id;
            }
        }

        [SerializeField]
        float _magnitude = 1.0f;
        public float magnitude {
            get {
                // Passes the stored literal _magnitude to the linked Variable's GetValue; the
                // setter below drops the link, so assigning a value detaches the variable.
                return _magnitudeVar.GetValue(_magnitude);
            }

            set {
                _magnitudeVar = null;
                _magnitude = value;
            }
        }

        [SerializeField]
        Vector3 _direction = new Vector3(0, 0, 1);
        public Vector3 direction {
            get {
                // Example: a stored _direction of (0,0,1) on an object turned 90 degrees about Y
                // comes back as (1,0,0) in world space.
                return transform.TransformDirection(_directionVar.GetValue(_direction));
            }

            set {
                _directionVar = null;
                _direction = value;
            }
        }

        [SerializeField]
        Color _color = Color.cyan;
        public Color color {
            get {
                return _color;
            }

            set {
                _color = value;
                RecalcUnselectedColor();
            }
        }

        public Color unselectedColor {
            get {
                return _unselectedColor;
            }
        }

        [SerializeField]
        float _scale = 1.0f;
        public float scale {
            get {
                return _scale;
            }
        }

        public ForceAnchor anchor {
            get {
                return _anchor;
            }
        }

        protected override void OnReset() {
            enabled = false;
            SetContainer();

            if (_id == string.Empty) {
                // Random.Range with ints excludes the upper bound, so generated ids run from
                // Force1000 to Force9998.
                _id = "Force" + UnityEngine.Random.Range(1000, 9999);
            }

            RecalcUnselectedColor();
        }

        void SetContainer() {
            // Returns early if the force is already linked or if no insertion is pending, so a
            // repeated reset does not add the force to a container again.
            if (container != null || !BlockInsertion.enabled) {
                return;
            }

            IForceContainer ancestor = BlockInsertion.target as IForceContainer;

            // Make sure container exists
            if (ancestor == null) {
                // Is the container in the same game object?
                ancestor = gameObject.GetComponent<Forces>();
                if (ancestor == null) {
                    ancestor = gameObject.AddComponent<Forces>();
                }
            }

            // Link into container
            if (BlockInsertion.index < 0) {
                // A negative index means append, and only this path checks whether the container
                // already holds the force.
                if (!ancestor.Contains(this)) {
                    ancestor.GetForces().Add(this);
                    ancestor.ForceAdded(this);
                    ancestor.SetDirty(true);
                }
            } else {
                ancestor.GetForces().Insert(BlockInsertion.index, this);
                ancestor.ForceAdded(this);
                ancestor.SetDirty(true);
            }
            container = ancestor as UnityEngine.Object;

            BlockInsertion.Reset();
        }

        void Start() {
        }

        void OnValidate() {
            RecalcUnselectedColor();
        }

        void RecalcUnselectedColor() {
            // _unselectedColor is not serialized, so it is rebuilt here from _color whenever the
            // color is set, validated or reset.
            _unselectedColor = ColorUtils.CreateColor(_color, 0.3f);
        }

        public string GetIdForControls() {
            return _id;
        }

        public string GetIdForSelectors() {
            return _id;
        }

        public virtual string GetTypeForSelectors() {
            return "Force";
        }
    }
}
