using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A trajectory through the given points, made of straight segments: one from each point to
	/// the next, or, for a curve, as many as the subdivisions along it. The segments are computed
	/// again after the path is set dirty, so moved points count from then on.
	/// </summary>
	[AddComponentMenu("GameFlow/Tools/Path")]
	[Help("en", "Defines a trajectory through the specified points.")]
	[Help("es", "Define una trayectoria que pasa por los puntos especificados.")]
	public class Path : Block, ITool
	{
		[SerializeField] private List<Transform> _points = new List<Transform>();
		[SerializeField] private PathType _pathType;
		[SerializeField] private int _subdivisions = 10;
		[SerializeField] private bool _closed;
		[SerializeField] private Color _color = Color.yellow;

		private readonly List<Segment> _segments = new List<Segment>();
		private float _length;
		private bool _dirty = true;

		/// <summary>
		/// The points the path goes through, in order.
		/// </summary>
		public List<Transform> points
		{
			get { return _points; }
		}

		public PathType pathType
		{
			get { return _pathType; }
			set { _pathType = value; SetDirty(); }
		}

		/// <summary>
		/// The number of segments between two points of a curve.
		/// </summary>
		public int subdivisions
		{
			get { return _subdivisions; }
			set { _subdivisions = value; SetDirty(); }
		}

		/// <summary>
		/// Whether the path goes back from its last point to the first.
		/// </summary>
		public bool closed
		{
			get { return _closed; }
			set { _closed = value; SetDirty(); }
		}

		/// <summary>
		/// The colour the path is drawn with in the editor.
		/// </summary>
		public Color color
		{
			get { return _color; }
			set { _color = value; }
		}

		/// <summary>
		/// The length of the whole path.
		/// </summary>
		public float length
		{
			get
			{
				Build();
				return _length;
			}
		}

		/// <summary>
		/// Marks the path to be computed again from its points when next used.
		/// </summary>
		public void SetDirty()
		{
			_dirty = true;
		}

		/// <summary>
		/// The segment at the part t (0 to 1) of the path's length: the first one below 0, the last
		/// one from 1 on, null if the path has no segment.
		/// </summary>
		public Segment GetSegment(float t)
		{
			Build();
			float distance = t * _length;
			foreach (Segment segment in _segments)
			{
				if (distance < segment.limit)
				{
					return segment;
				}
			}
			return _segments.Count > 0 ? _segments[_segments.Count - 1] : null;
		}

		private void Build()
		{
			if (!_dirty)
			{
				return;
			}
			_dirty = false;
			_segments.Clear();
			_length = 0;
			int count = _points.Count;
			int spans = _closed ? count : count - 1;
			int steps = _pathType == PathType.CatmullRom && _subdivisions > 1 ? _subdivisions : 1;
			for (int i = 0; i < spans; i++)
			{
				Transform a = _points[i];
				Transform b = _points[(i + 1) % count];
				Vector3 from = a.position;
				for (int j = 1; j <= steps; j++)
				{
					float t0 = (j - 1f) / steps;
					float t1 = (float)j / steps;
					Vector3 to = steps == 1 ? b.position : PathUtils.GetCatmullRomSplinePoint(PointAt(i - 1), a.position, b.position, PointAt(i + 2), t1);
					Segment segment = new Segment(from, to, Quaternion.Slerp(a.rotation, b.rotation, t0), Quaternion.Slerp(a.rotation, b.rotation, t1),
						Vector3.Lerp(a.localScale, b.localScale, t0), Vector3.Lerp(a.localScale, b.localScale, t1), _length);
					_segments.Add(segment);
					_length = segment.limit;
					from = to;
				}
			}
		}

		// The point at the index, going round a closed path and staying at the ends of an open one.
		private Vector3 PointAt(int index)
		{
			int count = _points.Count;
			index = _closed ? (index + count) % count : Mathf.Clamp(index, 0, count - 1);
			return _points[index].position;
		}
	}
}
