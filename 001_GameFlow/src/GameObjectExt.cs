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
		/// Moves the object under the parent's transform, or to the root for null, keeping its
		/// place in the world.
		/// </summary>
		public static void SetParent(this GameObject go, GameObject parent)
		{
			go.transform.SetParent(parent != null ? parent.transform : null);
		}

		/// <summary>
		/// Hides in the inspector the blocks of the object and its children that their containers
		/// show, as a copy doesn't keep them hidden.
		/// </summary>
		public static void HideComponents(this GameObject go)
		{
			foreach (Block block in go.GetComponentsInChildren<Block>(true))
			{
				if (block.container != null)
				{
					ObjectUtils.HideInInspector(block);
				}
			}
		}

		/// <summary>
		/// The first collider of the object, or else of its nearest ancestor, whose isTrigger is as
		/// asked; null if there is none.
		/// </summary>
		public static Collider GetCollider(this GameObject go, bool isTrigger)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				Collider collider = Array.Find(t.GetComponents<Collider>(), c => c.isTrigger == isTrigger);
				if (collider != null)
				{
					return collider;
				}
			}
			return null;
		}
	}
}
