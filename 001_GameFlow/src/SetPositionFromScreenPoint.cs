using UnityEngine;

namespace GameFlow
{
    [Help("es", "Ajusta la posición 3D de un objeto a partir de su posición 2D de pantalla.")]
    [Help("en", "Sets the 3D world position of the specified object given its 2D screen position.")]
    [AddComponentMenu("GameFlow/Actions/Set Position From Screen Point")]
    public class SetPositionFromScreenPoint : Action, IExecutableInEditor
    {
        [SerializeField] Transform _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] Vector2 _screenPosition;
        [SerializeField] Variable _screenPositionVar;
        [SerializeField] bool _relative;
        [SerializeField] Variable _multiplierVar;
        [SerializeField] float _multiplier = 1f;

        /// <summary>
        /// The @UnityAPI{Transform} whose position will be set.
        /// </summary>
        protected Transform target
        {
            get { return _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform; }
        }

        /// <summary>
        /// 2D screen position in pixels.
        /// </summary>
        protected Vector2 screenPosition
        {
            get { return _screenPositionVar.GetValue(_screenPosition); }
        }

        /// <summary>
        /// Indicates if the position assignment will be relative to the current screen position.
        /// </summary>
        protected bool relative
        {
            get { return _relative; }
        }

        /// <summary>
        /// Multiplier to be applied to the assigned screen position.
        /// </summary>
        protected float multiplier
        {
            get { return _multiplierVar.GetValue(_multiplier); }
        }

        protected override void OnReset()
        {
            _target = gameObject.GetComponent<Transform>();
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            Execute(target, screenPosition, relative, multiplier);
        }

        /// <summary>
        /// Assigns a 2D screen position to a @UnityAPI{Transform}.
        /// </summary>
        /// <param name="t"><see cref="Transform"/> to act upon.</param>
        /// <param name="screenPosition">2D screen position in pixels.</param>
        /// <param name="relative">Indicates if the position will be applied relative to the @UnityAPI{Transform}'s current position.</param>
        /// <param name="multiplier">Multiplier to be applied to the given 2D screen position.</param>
        public static void Execute(Transform t, Vector2 screenPosition, bool relative, float multiplier)
        {
            if (t == null)
            {
                return;
            }

            // The main camera converts between screen and world space; without one the block does
            // nothing.
            Camera camera = Camera.main;

            if (camera == null)
            {
                return;
            }

            // The current screen depth temp.z is kept so the object stays at the same distance
            // from the camera while moving across the screen.
            Vector3 temp = camera.WorldToScreenPoint(t.position);

            Vector3 screen;

            if (relative)
            {
                // Relative mode offsets the object's current screen position in pixels; for
                // example an offset of (10,0) with multiplier 2 moves it 20 pixels right.
                screen = new Vector3(temp.x + screenPosition.x * multiplier, temp.y + screenPosition.y * multiplier, temp.z);
            }
            else
            {
                screen = new Vector3(screenPosition.x, screenPosition.y, temp.z);
            }
                
            t.position = camera.ScreenToWorldPoint(screen);        
        }
    }
}
