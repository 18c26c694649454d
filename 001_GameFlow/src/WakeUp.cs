/*
 * Wakes one Rigidbody. The static Execute also serves WakeUpList and ignores null.
 */
using System;
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("GameFlow/Actions/Wake Up")]
	[Help("en", "Wakes up the specified @UnityManual{Rigidbody} component.", null)]
	[Help("es", "Despierta al componente @UnityManual{Rigidbody} especificado.", null)]
	public class WakeUp : Action
	{
		[SerializeField] private Rigidbody _target;
		[SerializeField] private Variable _targetVar;

		
		public override void Setup()
		{
		}
		
		
		public override void Execute() 
		{
			// A bound variable wins over the serialized reference.
			Rigidbody rgb = _target;
			// With no Variable the serialized Rigidbody is used; a value that is not a Rigidbody
			// becomes null and nothing wakes.
			if (_targetVar != null) {
				rgb = _targetVar.GetValueAsComponent(_target, typeof(Rigidbody)) as Rigidbody;
			}
			Execute(rgb);
		}
		
		
		public static void Execute(Rigidbody rb) 
		{
			if (rb != null) {
				rb.WakeUp();
			}
		}
	}
}
