using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Marks an object as taken from a @GameFlow{Pool}, so that destroying it hands it back.
	/// </summary>
	[AddComponentMenu("GameFlow/Internal/Pool Stamp")]
	[Help("en", "Marks a @UnityManual{GameObject} as taken from a @GameFlow{Pool}.")]
	[Help("es", "Marca un @UnityManual{GameObject} como tomado de un @GameFlow{Pool}.")]
	public class PoolStamp : MonoBehaviour
	{
		/// <summary>
		/// The pool the object was taken from.
		/// </summary>
		public Pool pool;
	}
}
