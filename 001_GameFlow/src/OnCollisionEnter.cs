/*
 * Ties a program to collision-enter events. The reset declares four parameters, and registration
 * and removal pass the event type and CollisionController to the base helpers. SetParameters
 * copies the event's fields into the parameters by name.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a collider in the listening range starts touching another.
	/// Its parameters hold both objects, the first contact point and the relative velocity.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Collision Enter")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a @UnityManual{Collider} in the listening range starts touching another.")]
	[Help("es", "Programa que se ejecutará cuando un @UnityManual{Collider} en el rango de escucha empiece a tocar a otro.")]
	public class OnCollisionEnter : EventProgram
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
			// Returns the base helper's result unchanged, so registration can report failure; the
			// controller's AddController is handed over as a method group.
			return RegisterAsListener(typeof(CollisionEnterEvent), typeof(CollisionController), CollisionController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(CollisionEnterEvent), typeof(CollisionController));
		}

		protected override void SetParameters(EventObject e)
		{
			// The cast is to CollisionEvent; if the event is not one, ev is null and the first
			// field read throws a NullReferenceException.
			CollisionEvent ev = e as CollisionEvent;
			GetParameter("Source").SetValue(ev.source);
			GetParameter("Other").SetValue(ev.other);
			GetParameter("Contact Point").SetValue(ev.contactPoint);
			GetParameter("Relative Velocity").SetValue(ev.relativeVelocity);
		}
	}
}
