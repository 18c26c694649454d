using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A ray kept as a block: where it starts, where it points, how far it reaches and its colour.
	/// Origin and direction are worked out from their sources each time they are read, so a ray
	/// that starts at a transform follows it.
	/// </summary>
	[PluginIcon]
	[AddComponentMenu("GameFlow/Tools/Ray")]
	[Help("en", "Defines a ray.")]
	[Help("es", "Define un rayo.")]
	public class Ray : Block, IIdentifiable, ITool
	{
		/// <summary>
		/// Where the ray starts: a world point, a transform (this object's when none is set), or
		/// the main camera's near plane under a screen or viewport point.
		/// </summary>
		public enum OriginType
		{
			Transform,
			WorldPoint,
			ScreenPoint,
			ViewportPoint
		}

		/// <summary>
		/// Where the ray points: a direction or a point, in world space or in this object's local
		/// space; towards a transform; or along the main camera's ray through a screen or viewport
		/// point.
		/// </summary>
		public enum DirectionType
		{
			LocalDirection,
			LocalPoint,
			WorldDirection,
			WorldPoint,
			Transform,
			ScreenPoint,
			ViewportPoint
		}

		[SerializeField]
		private string _id = string.Empty;

		[SerializeField]
		private OriginType _originType;

		[SerializeField]
		private Vector3 _origin;

		[SerializeField]
		private Transform _originTransform;

		[SerializeField]
		private DirectionType _directionType;

		[SerializeField]
		private Vector3 _direction = Vector3.forward;

		[SerializeField]
		private Transform _directionTransform;

		[SerializeField]
		private float _length = 10;

		[SerializeField]
		private Color _color = Color.red;

		public string id
		{
			get { return _id; }
		}

		public Vector3 origin
		{
			get
			{
				switch (_originType)
				{
					case OriginType.Transform:
						return (_originTransform != null ? _originTransform : transform).position;
					case OriginType.ScreenPoint:
						return Camera.main.ScreenPointToRay(_origin).origin;
					case OriginType.ViewportPoint:
						return Camera.main.ViewportPointToRay(_origin).origin;
					default:
						return _origin;
				}
			}
		}

		/// <summary>
		/// Not normalized: towards a point it reaches the point. Zero when pointing to no
		/// transform.
		/// </summary>
		public Vector3 direction
		{
			get
			{
				switch (_directionType)
				{
					case DirectionType.LocalDirection:
						return transform.TransformDirection(_direction);
					case DirectionType.LocalPoint:
						return transform.TransformPoint(_direction) - origin;
					case DirectionType.WorldPoint:
						return _direction - origin;
					case DirectionType.Transform:
						return _directionTransform != null ? _directionTransform.position - origin : Vector3.zero;
					case DirectionType.ScreenPoint:
						return Camera.main.ScreenPointToRay(_direction).direction;
					case DirectionType.ViewportPoint:
						return Camera.main.ViewportPointToRay(_direction).direction;
					default:
						return _direction;
				}
			}
		}

		public float length
		{
			get { return _length; }
			set { _length = value; }
		}

		public Color color
		{
			get { return _color; }
			set { _color = value; }
		}

		/// <summary>
		/// Reset runs OnReset, as when a user adds the ray.
		/// </summary>
		private void Reset()
		{
			SetResetFlag();
			OnReset();
		}

		/// <summary>
		/// Starts disabled, as data for the blocks that use it; a new id only when it has none.
		/// </summary>
		protected override void OnReset()
		{
			Disable();
			if (_id == string.Empty)
			{
				_id = "Ray" + UnityEngine.Random.Range(1000, 9999);
			}
		}

		public UnityEngine.Ray ToUnityRay()
		{
			return new UnityEngine.Ray(origin, direction);
		}

		public void SetOriginToWorldPoint(Vector3 point)
		{
			SetOrigin(OriginType.WorldPoint, point, null);
		}

		public void SetOriginToTransform(Transform target)
		{
			SetOrigin(OriginType.Transform, _origin, target);
		}

		public void SetOriginToScreenPoint(Vector2 point)
		{
			SetOrigin(OriginType.ScreenPoint, point, null);
		}

		public void SetOriginToViewportPoint(Vector2 point)
		{
			SetOrigin(OriginType.ViewportPoint, point, null);
		}

		public void SetDirectionToWorldDirection(Vector3 direction)
		{
			SetDirection(DirectionType.WorldDirection, direction, null);
		}

		public void SetDirectionToWorldPoint(Vector3 point)
		{
			SetDirection(DirectionType.WorldPoint, point, null);
		}

		public void SetDirectionToLocalDirection(Vector3 direction)
		{
			SetDirection(DirectionType.LocalDirection, direction, null);
		}

		public void SetDirectionToLocalPoint(Vector3 point)
		{
			SetDirection(DirectionType.LocalPoint, point, null);
		}

		public void SetDirectionToTransform(Transform target)
		{
			SetDirection(DirectionType.Transform, _direction, target);
		}

		public void SetDirectionToScreenPoint(Vector2 point)
		{
			SetDirection(DirectionType.ScreenPoint, point, null);
		}

		public void SetDirectionToViewportPoint(Vector2 point)
		{
			SetDirection(DirectionType.ViewportPoint, point, null);
		}

		private void SetOrigin(OriginType type, Vector3 point, Transform target)
		{
			_originType = type;
			_origin = point;
			_originTransform = target;
		}

		private void SetDirection(DirectionType type, Vector3 vector, Transform target)
		{
			_directionType = type;
			_direction = vector;
			_directionTransform = target;
		}
	}
}
