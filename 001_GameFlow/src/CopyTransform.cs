/*
 * Copies position, rotation and/or scale from a source Transform, resolved from a field or a
 * Variable, onto the action's target. Each part has its own flag.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Copies the values of the specified Transform.")]
	[Help("es", "Copia los valores del Transform especificado.")]
	[AddComponentMenu("GameFlow/Actions/Copy Transformm")]
	
	public class CopyTransform : TransformAction
	{
		#region Serialized fields

		[SerializeField] private Transform	_source;
		[SerializeField] private Variable	_sourceVar;
		
		[SerializeField] private bool		_copyPosition = true;
		[SerializeField] private bool		_copyRotation = true;
		[SerializeField] private bool		_copyScale = true;
		
		#endregion
		#region Properties

		public Transform source
		{
			get { return _sourceVar.GetValueAsComponent(_source, typeof(Transform)) as Transform; }
		}

		#endregion
		#region Execution

		public override void Execute()
		{
			Execute(source, target, _copyPosition, _copyRotation, _copyScale);
		}

		public static void Execute(Transform source, Transform target,
									   bool copyPosition, bool copyRotation, bool copyScale)
		{
			// A missing source or target, or a source that is the target itself, leaves everything
			// as it was.
			if(source == null)
				return;
			if(target == null)
				return;
			
			if(source == target)
				return;
			
			if(copyPosition)
				target.position = source.position;
			if(copyRotation)
				target.rotation = source.rotation;
			if(copyScale)
				target.localScale = source.localScale;
		}
		
		#endregion
	}
}
