using UnityEngine;

namespace GameFlow {
	/// @ingroup Plugins
	/// <summary>
	/// Controls the mouse buttons.
	/// </summary>
	/// <remarks>
	/// When using states there might be an issue when the time between a "OnMouseDown" and a
	/// "OnMouseUp" calls are very close. This means the user has clicked a button in the
	/// interface. In this case, the mouse state may not be passed on to the next frame. This
	/// controller addresses and solves this issue. However, delays are observer. The delay is
	/// one frame since the button has been been clicked.
	/// </remarks>
	[AddComponentMenu("GameFlow/Internal/Controllers/Mouse Button Controller")]
	[DisallowMultipleComponent]
	[Help("en", "Controls the mouse buttons.")]
	[Help("es", "Controla los botones del ratón.")]
	public class MouseButtonController : BaseBehaviour, ITool
	{
		#region Props.
		
		/// <summary>
		/// Created lazily on a hidden object, not on the control object.
		/// </summary>
		static MouseButtonController _instance;
		/// <summary>
		/// Indexed by the integer value of MouseButton, so values must stay in 0..2 or the access
		/// throws.
		/// </summary>
		bool[] _isDown = new bool[3];
		bool[] _isJustDown = new bool[3];
		bool[] _isJustUp = new bool[3];
		float[] _justTimestamp = new float[3];
		
		#endregion

		#region Property accessors.
		
		/// <summary>
		/// Gets the MouseButtonController singleton instance.
		/// </summary>
		static MouseButtonController instance {
			get {
				Init();
				return _instance;
			}
		}
		
		#endregion

		#region Methods.

		protected override void OnReset()
		{
			HideInInspector();
		}
		
		/*
		 * Static methods.
		 */

		static void Init() {
			// Initialize singleton.
			if (_instance == null) {
				var gameObject = new GameObject("Mouse Button Controller");
				gameObject.hideFlags = HideFlags.HideInHierarchy;
				_instance = gameObject.AddComponent<MouseButtonController>();
			}
		}

		/// <summary>
		/// Checks whether the given mouse button is down/pressed.
		/// </summary>
		/// <param name="mouseButton">The mouse button.</param>
		/// <returns><c>true</c> if the mouse button is down.</returns>
		public static bool IsButtonDown(MouseButton mouseButton)
		{
			// IsButtonUp is simply the negation of this, so the "just" fix-up below affects both.
			return instance._isDown[(int)mouseButton];
		}
		
		/// <summary>
		/// Checks whether the given mouse button is down/pressed at the current frame.
		/// This is fixed to keep the "just down" state until the next frame.
		/// </summary>
		/// <param name="mouseButton">The mouse button.</param>
		/// <returns><c>true</c> if the mouse button is down.</returns>
		public static bool IsButtonJustDown(MouseButton mouseButton)
		{
			return instance._isJustDown[(int)mouseButton];
		}
		
		/// <summary>
		/// Checks whether the given mouse button has just been released at the current frame.
		/// This is fixed to keep the "just up" state until the next frame.
		/// </summary>
		/// <param name="mouseButton">The mouse button.</param>
		/// <returns><c>true</c> if the mouse button has just been released.</returns>
		public static bool IsButtonJustUp(MouseButton mouseButton)
		{
			return instance._isJustUp[(int)mouseButton];
		}
		
		/// <summary>
		/// Checks whether the given mouse button is up (released) at the current frame.
		/// </summary>
		/// <param name="mouseButton">The mouse button.</param>
		/// <returns><c>true</c> if the mouse button is up.</returns>
		public static bool IsButtonUp(MouseButton mouseButton)
		{
			return !instance._isDown[(int)mouseButton];
		}

		/*
		 * Mono.
		 */

		void Update()
		{
			// Time.time is fixed for the frame, so every timestamp and elapsed value taken in this
			// pass agree.
			float currentTime = Time.time;
			bool anyJust = false;
			
			// Update states.
			for (int i = 0; i < 3; i ++) {
				_isDown[i] = Input.GetMouseButton(i);
				_isJustDown[i] = Input.GetMouseButtonDown(i);
				if (_isJustDown[i]) {
					_justTimestamp[i] = Time.time;
					anyJust = true;
				}
				_isJustUp[i] = Input.GetMouseButtonUp(i);
			}
			
			// Fix for delays.
			if (anyJust) {
				for (int i = 0; i < 3; i ++) {
					if (_isJustDown[i] == false) {
						float elapsedTime = currentTime - _justTimestamp[i];
						if (elapsedTime <= 0.05f) {
							_isJustDown[i] = true;
							// The widened state also overrides a release in this same frame, so a
							// quick click can read as held.
							_isJustUp[i] = false;
							_isDown[i] = true;
						}
					}
				}
			}
		}

		#endregion
	}
}
