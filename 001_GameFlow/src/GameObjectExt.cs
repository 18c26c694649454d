using System;
using UnityEngine;

namespace GameFlow
{
	public static class GameObjectExt
	{
		/// <summary>
		/// Adds an action of the given type, which places itself in a container as it is reset.
		/// </summary>
		public static Component AddAction(this GameObject go, Type type)
		{
			return go.AddComponent(type);
		}

		/// <summary>
		/// The object's component of the type, added if it has none.
		/// </summary>
		public static T AddComponentOnlyOnce<T>(this GameObject go) where T : Component
		{
			T component = go.GetComponent<T>();
			return component != null ? component : go.AddComponent<T>();
		}

		/// <summary>
		/// The GameObject of the transform's parent, or null at the root.
		/// </summary>
		public static GameObject GetParent(this GameObject go)
		{
			Transform parent = go.transform.parent;
			return parent != null ? parent.gameObject : null;
		}

		/// <summary>
		/// The object's first collider that is a trigger, or isn't one, as asked; null if it has none.
		/// </summary>
		public static Collider GetCollider(this GameObject go, bool isTrigger)
		{
			foreach (Collider collider in go.GetComponents<Collider>())
			{
				if (collider.isTrigger == isTrigger)
				{
					return collider;
				}
			}
			return null;
		}
	}
}
