using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base class for every GameFlow component.
	/// </summary>
	public abstract class BaseBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Set when the component has been reset, as when a user adds it in the editor.
		/// </summary>
		public bool resetFlag { get; private set; }

		/// <summary>
		/// Called by the editor when the component is added or reset. Blocks that place themselves in
		/// a container declare their own.
		/// </summary>
		private void Reset()
		{
			SetResetFlag();
			OnReset();
		}

		protected void SetResetFlag()
		{
			resetFlag = true;
		}

		/// <summary>
		/// Called when the component is reset, after the component has been placed.
		/// </summary>
		protected virtual void OnReset() {}

		/// <summary>
		/// Called from the subclass's Awake.
		/// </summary>
		protected virtual void OnAwake() {}

		protected void HideInInspector()
		{
			ObjectUtils.HideInInspector(this);
		}
	}
}
