/*
 * Clears particles from a ParticleSystem or a ParticleEmitter, as selected by _targetType. One
 * _targetVar serves both kinds, and its result is cast to the kind that was selected.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Removes all particles from the specified @UnityManual{ParticleSystem} or ParticleEmitter.")]
	[Help("es", "Elimina todas las partículas del @UnityManual{ParticleSystem} o ParticleEmitter especificado.")]
	[AddComponentMenu("GameFlow/Actions/Clear Particles")]
	
	public class ClearParticles : Action
	{
		#region Serialized fields

		[SerializeField] private TargetType 			_targetType;
		[SerializeField] private ParticleSystem			_targetSystem;
		[SerializeField] private ParticleEmitter		_targetEmitter;
		[SerializeField] private Variable				_targetVar;

		#endregion
		#region Lifecycle
				
		protected override void OnReset()
		{
		}
				
		#endregion
		#region Execution
		
		public enum TargetType
		{
			System,
			Emitter
		}
		
		public override void Execute()
		{
			switch(_targetType)
			{
			case TargetType.System:
				// A Variable holding the other component kind, or nothing, casts to null and is
				// ignored.
				ParticleSystem ps = _targetVar.GetValue(_targetSystem) as ParticleSystem;
				if(ps != null) ps.Clear();
				break;
			case TargetType.Emitter:
				ParticleEmitter pe = _targetVar.GetValue(_targetEmitter) as ParticleEmitter;
				if(pe != null) pe.ClearParticles();
				break;
			}
		}
		
		#endregion
	}
}
