/*
 * Moves a transform along a Path over the lifetime of the action's timer. Execute turns the timer
 * into a path-wide fraction. In Duration mode the timer supplies it directly; in Velocity mode it
 * comes from elapsed time and a speed. A non-zero direction reverses it. The path then gives the
 * segment holding that fraction, which is rescaled to the segment's own range. The interpolation
 * flags choose which of position, rotation and scale are copied from the segment.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Makes a specified object follow the specified @GameFlow{Path}.
	/// </summary>
	[HelpAttribute("en", @"Makes a specified object follow the specified @GameFlow{Path}.")]
	/// <summary>
	/// Hace que un objeto recorra una trayectoria (@GameFlow{Path}) especificada.
	/// </summary>
	[HelpAttribute("es", @"Hace que un objeto recorra una trayectoria (@GameFlow{Path}) especificada.")]
	[AddComponentMenu("GameFlow/Actions/Follow Path")]
	public class FollowPath: TimeAction
	{
		[SerializeField]
		private Path _path;

		[SerializeField]
		private Variable _pathVar;

		[SerializeField]
		private Transform _follower;

		[SerializeField]
		private Variable _followerVar;

		[SerializeField]
		private Direction _direction;

		[SerializeField]
		private Variable _directionVar;

		[SerializeField]
		private Variable _interpolationVar;

		[SerializeField]
		private Mode _mode = Mode.Duration;

		[SerializeField]
		private Variable _modeVar;

		[SerializeField]
		private int _interpolation = 7;

		[SerializeField]
		private float _velocity = 1;

		[SerializeField]
		private Variable _velocityVar;

		protected Path path
		{
			get
			{
				return _pathVar.GetValueAsComponent(_path, typeof(Path)) as Path;
			}
		}

		public Interpolation interpolation
		{
			get
			{
				return (Interpolation)_interpolationVar.GetValue(_interpolation);
			}
		}

		public override float GetDefaultDuration()
		{
			return 10;
		}

		protected override void OnReset ()
		{
			base.OnReset();
			_follower = gameObject.transform;
		}

		public override void Execute()
		{
			Path path = this.path;

			if(path == null) return;

			Transform follower = _followerVar.GetValueAsComponent(_follower, typeof(Transform)) as Transform;

			if(follower == null) return;

			float t = 0;
			float pathLength = path.length;

			Segment segment = null;

			var direction = (Direction)_directionVar.GetValue(_direction);

			switch((Mode)_modeVar.GetValue(_mode))
			{
			case Mode.Duration:
				t = timer.elapsedTimeDelta;
				t = direction == 0 ? t : 1 - t;
				segment = path.GetSegment(t);
				// Converts the path-wide fraction into a fraction of this segment: path length 10
				// and t 0.5 mean distance 5, and a segment with offset 4 and length 2 gives (5 -
				// 4) / 2 = 0.5.
				t = (t * pathLength - segment.offset)/segment.length;
				break;

			case Mode.Velocity:
				var velocity = _velocityVar.GetValue(_velocity);
				
				// The timer duration is rewritten on each run so the whole path takes length over
				// velocity seconds; length 10 at velocity 2 lasts 5 seconds, and 2.5 seconds
				// elapsed gives t = 0.5.
				timer.duration = pathLength/velocity;
				
				t = timer.elapsedTime * velocity/pathLength;
				t = direction == 0 ? t : 1 - t;

				segment = path.GetSegment(t);
				t = (t * pathLength - segment.offset)/segment.length;
				break;
			}

			if(segment == null) return;

			bool p = (interpolation & Interpolation.Position) != 0;

			if(p)
			{
				follower.position = segment.GetPosition(t);
			}
			
			bool r = (interpolation & Interpolation.Rotation) != 0;
			
			if(r)
			{
				follower.rotation = segment.GetRotation(t);
			}
			
			bool s = (interpolation & Interpolation.Scale) != 0;
			
			if(s)
			{
				follower.localScale = segment.GetScale(t);
			}
		}

		public enum Mode
		{
			Duration,
			Velocity
		}
	}
}
