/*
 * Listens for CollisionStayEvent through CollisionController. The reset adds four parameters, and
 * registering and unregistering pass the event and controller types to the base helpers.
 * SetParameters fills the parameters from the event's source, other object, contact point and
 * relative velocity.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed in every frame a collider in the listening range keeps touching another.
	/// Its parameters hold both objects, the first contact point and the relative velocity.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Collision Stay")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed in every frame a @UnityManual{Collider} in the listening range keeps touching another.")]
	[Help("es", "Programa que se ejecutará en cada fotograma en que un @UnityManual{Collider} en el rango de escucha siga tocando a otro.")]
	public class OnCollisionStay : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
			ParameterUtils.AddParameter(this, "Other", DataType.Object, typeof(GameObject));
			ParameterUtils.AddParameter(this, "Contact Point", DataType.Vector3);
			ParameterUtils.AddParameter(this, "Relative Velocity", DataType.Vector3);
		}

		protected override bool RegisterAsListener()
		{
			// Registration can fail, since the base helper's result is returned; the
			// application-level programs instead always return true.
			return RegisterAsListener(typeof(CollisionStayEvent), typeof(CollisionController), CollisionController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(CollisionStayEvent), typeof(CollisionController));
		}

		protected override void SetParameters(EventObject e)
		{
			CollisionEvent ev = e as CollisionEvent;
			// Each parameter is looked up by name on every event, so these strings must match
			// those added in OnReset.
			GetParameter("Source").SetValue(ev.source);
			GetParameter("Other").SetValue(ev.other);
			GetParameter("Contact Point").SetValue(ev.contactPoint);
			GetParameter("Relative Velocity").SetValue(ev.relativeVelocity);
		}
	}
}
