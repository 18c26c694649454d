/*
 * Keeps one transform at a fixed offset from another each time Execute runs. Execute resolves the
 * follower and target and captures the offset, target minus follower, when either object has
 * changed or the follower has moved since the last run. The static Execute then places the
 * follower at target minus offset. The follower position is stored after each move, so the first
 * offset carries over between runs.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[HelpAttribute("en", @"Makes a specified object follow another.")]
	[HelpAttribute("es", @"Hace que un objeto especificado siga a otro.")]
	[AddComponentMenu("GameFlow/Actions/Follow")]
	public class Follow: Action
	{
		[SerializeField]
		private Transform _follower;
		[SerializeField]
		private Variable _followerVar;
		[SerializeField]
		private Transform _target;
		[SerializeField]
		private Variable _targetVar;

		/// <summary>
		/// Example: target at (5,0,0) and follower at (2,0,0) give offset (3,0,0); if the target
		/// moves to (6,0,0), the follower is placed at (3,0,0).
		/// </summary>
		private Vector3 offset;
		private Transform lastFollower;
		private Transform lastTarget;
		private Vector3 followerLastPosition;

		protected override void OnReset ()
		{
			_follower = gameObject.transform;
		}

		public override void Execute()
		{
			Transform follower = _followerVar.GetValueAsComponent(_follower, typeof(Transform)) as Transform;

			if(follower == null) 
			{
				lastFollower = follower;
				return;
			}

			Transform target = _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform;

			if(target == null) 
			{
				lastTarget = target;
				return;
			}

			if(follower != lastFollower || target != lastTarget || follower.position != followerLastPosition)
			{
				offset = target.position - follower.position;
			}

			Execute(follower, target, offset);

			lastFollower = follower;
			lastTarget = target;
			followerLastPosition = lastFollower.position;
		}

		public static void Execute(Transform follower, Transform target, Vector3 offset)
		{
			if(follower == null) return;
			if(target == null) return;
			follower.position = target.position - offset;
		}

		public override System.Type GetPreferredContainerType ()
		{
			// On an object with a Camera the action prefers the late-update container, otherwise
			// the per-frame update one.
			if(gameObject.GetComponent<Camera>() != null)
				return typeof(OnLateUpdate);

			return typeof(OnUpdate);
		}
	}
}
