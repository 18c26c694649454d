/*
 * Clones a template GameObject and stores the new instance in the output. The work happens in
 * Step, which resolves the template and positioning, then calls one of the static Execute
 * overloads. One overload places the copy at the template's position, the other at a given
 * position, and both copy the template's rotation. The shared overload sets the active state,
 * registers the copy with OnActivate, and restores its name.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("es", "Crea una instancia del Prefab especificado.")]
    [AddComponentMenu("GameFlow/Actions/Instantiate")]
    [Help("en", "Creates an instance of the specified Prefab.")]
    public class Instantiate : Action, IExecutableInEditor
    {
        public enum Positioning
        {
            OriginalPosition,
            SpecifiedPosition
        }

        [SerializeField]
        private GameObject _original;

        [SerializeField]
        private Variable _originalVar;

        [SerializeField]
        private Positioning _positioning;

        [SerializeField]
        private Variable _positioningVar;

        [SerializeField]
        private Vector3 _position;

        [SerializeField]
        private Variable _positionVar;

        [SerializeField]
        private Variable _output;

        [SerializeField]
        private bool _activate = true;

        public GameObject original
        {
            get { return _originalVar.GetValue(_original) as GameObject; }
        }

        public Instantiate.Positioning positioning
        {
            // The positioning variable's value is cast straight to the enum.
            get { return (Positioning)_positioningVar.GetValue(_positioning); }
        }

        public Vector3 position
        {
            get { return _positionVar.GetValue(_position); }
        }

        public bool activate
        {
            get { return _activate; }
        }

        public Variable output
        {
            get { return _output; }
        }

        public override void Step()
        {
            GameObject source = _originalVar.GetValue(_original) as GameObject;
            GameObject inst = null;

            // Only SpecifiedPosition reads the position field or variable.
            if (positioning == Positioning.OriginalPosition)
            {
                inst = Execute(source, _activate);
            }
            else
            {
                Vector3 p = _positionVar.GetValue(_position);
                inst = Execute(source, _activate, p);
            }

            // When the template does not resolve, null is stored in the output.
            _output.SetValue(inst);
        }

        public static GameObject Execute(GameObject source, bool activate)
        {
            GameObject inst = null;

            // The copy lands at the template's world position.
            if (source != null) inst = Execute(source, activate, source.GetComponent<Transform>().position);
            
            return inst;
        }

        public static GameObject Execute(GameObject source, bool activate, Vector3 position)
        {
            GameObject inst = null;

            if (source != null)
            {
                inst = Object.Instantiate(source, position, source.GetComponent<Transform>().rotation) as GameObject;
                // A copy of an active template is active at once; left inactive, it is turned off.
                if (!activate)
                {
                    inst.SetActive(false);
                }

                // Registration sits between the two SetActive calls. When activate is false the
                // instance is already inactive here, and when it is true the instance is switched
                // on only afterwards.
                OnActivate.RegisterInactiveAsListener(inst);

                if (activate)
                {
                    inst.SetActive(true);
                }

                // Unity's Instantiate appends "(Clone)" to the name, so the template's name is
                // copied back.
                inst.name = source.name;
                inst.HideComponents();
            }

            return inst;
        }
    }
}
