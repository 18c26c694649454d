using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Keeps copies of an object for reuse: an object taken from the pool is stamped with it, and
	/// released objects are deactivated and handed out again instead of new copies.
	/// </summary>
	[AddComponentMenu("GameFlow/Tools/Pool")]
	[Help("en", "Defines a pool of reusable copies of a @UnityManual{GameObject}.")]
	[Help("es", "Define una reserva de copias reutilizables de un @UnityManual{GameObject}.")]
	public class Pool : Block, ITool
	{
		[SerializeField] private GameObject _original;

		private readonly List<GameObject> _taken = new List<GameObject>();
		private readonly List<GameObject> _released = new List<GameObject>();

		/// <summary>
		/// The object the pool makes copies of.
		/// </summary>
		public GameObject original
		{
			get { return _original; }
			set { _original = value; }
		}

		/// <summary>
		/// Takes a released object, active again, or a new active copy of the original.
		/// </summary>
		public GameObject GetObject()
		{
			GameObject go;
			if (_released.Count > 0)
			{
				go = _released[0];
				_released.RemoveAt(0);
			}
			else
			{
				go = Object.Instantiate(_original) as GameObject;
				go.AddComponent<PoolStamp>().pool = this;
			}
			_taken.Add(go);
			go.SetActive(true);
			return go;
		}

		/// <summary>
		/// Deactivates an object taken from this pool and keeps it for the next taker.
		/// </summary>
		public void ReleaseObject(GameObject go)
		{
			if (!_taken.Remove(go))
			{
				return;
			}
			go.SetActive(false);
			_released.Add(go);
		}

		/// <summary>
		/// Releases every object taken from this pool.
		/// </summary>
		public void ReleaseAll()
		{
			foreach (GameObject go in _taken.ToArray())
			{
				ReleaseObject(go);
			}
		}
	}
}
