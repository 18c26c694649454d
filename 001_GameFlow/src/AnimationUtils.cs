using UnityEngine;

namespace GameFlow
{
	public static class AnimationUtils
	{
		/// <summary>
		/// Sets the playback speed of every clip of the animation.
		/// </summary>
		public static void SetAnimationSpeed(Animation animation, float speed)
		{
			foreach (AnimationState state in animation)
				state.speed = speed;
		}
	}
}
