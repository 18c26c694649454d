// Stand-in for the Unity engine, which is not on these machines: the transform hierarchy, with local
// and world position, rotation and scale computed through the parents.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each transform's local position, rotation and scale with its parent and ordered
	/// children, and derives world values by walking up the parent chain, one step per ancestor.
	/// </summary>
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component
	{
		private Vector3 m_LocalPosition = Vector3.zero;
		private Quaternion m_LocalRotation = Quaternion.identity;
		private Vector3 m_LocalScale = Vector3.one;
		private Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		/// <summary>
		/// Only this transform's own setters raise the flag here; moving a parent leaves its
		/// children's flag alone, whereas Unity flags them too.
		/// </summary>
		public bool hasChanged { get; set; }

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; hasChanged = true; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; hasChanged = true; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; hasChanged = true; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>The scales of the chain multiplied, as the engine approximates it.</summary>
		public Vector3 lossyScale
		{
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		/// <summary>Moves this transform under another; with worldPositionStays it keeps its place in the world.</summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			Host.ChangeActivation(gameObject, () =>
			{
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = parent;
				if (parent != null) parent.m_Children.Add(this);
			});
			// Only position and rotation are restored, so under a scaled parent the world scale
			// changes, whereas Unity also adjusts the local scale to keep it.
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
			hasChanged = true;
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, position);
			return m_Parent == null ? p : m_Parent.TransformPoint(p);
		}

		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		/// <summary>The corners of a box in this transform's space, in world space.</summary>
		internal IEnumerable<Vector3> BoxCorners(Vector3 center, Vector3 size)
		{
			Vector3 h = size * 0.5f;
			for (int i = 0; i < 8; i++)
			{
				yield return TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
			}
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
			p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
			return new Vector3(p.x / m_LocalScale.x, p.y / m_LocalScale.y, p.z / m_LocalScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = m_LocalRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public void LookAt(Transform target) { LookAt(target.position); }
	}
}
