/*
 * Compares the running platform, or its platform type, with a configured one. Is and IsNot compare
 * Platform.current with _platformVar.GetValue on _platform. TypeIs and TypeIsNot compare
 * Platform.type with _typeVar.GetValue on _type.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Platform")]
	[Help("en", "Evaluates the platform the application is running on.")]
	[Help("es", "Evalúa la plataforma sobre la que se está ejecutando la aplicación.")]
	public class PlatformCondition : Condition
	{
		#region Enums

		public enum Comparison
		{
			Is = 0,
			IsNot = 1,
			TypeIs = 2,
			TypeIsNot = 3
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private Comparison _comparison = 0;

		[SerializeField]
		private RuntimePlatform _platform = 0;

		[SerializeField]
#pragma warning disable 0414
		private Variable _platformVar = null;
#pragma warning restore 0414

		[SerializeField]
		private PlatformType _type;

		[SerializeField]
#pragma warning disable 0414
		private Variable _typeVar = null;
#pragma warning restore 0414

		#endregion Editor Variables

		#region Public Methods

		public override bool Evaluate()
		{
			// Each comparison reads only its own pair, so _type is ignored under Is and IsNot, and
			// _platform is ignored under the type tests.
			switch (_comparison)
			{
				case Comparison.Is: return Platform.current == (RuntimePlatform)_platformVar.GetValue(_platform);
				case Comparison.IsNot: return Platform.current != (RuntimePlatform)_platformVar.GetValue(_platform);
				case Comparison.TypeIs: return Platform.type == (PlatformType)_typeVar.GetValue(_type);
				case Comparison.TypeIsNot: return Platform.type != (PlatformType)_typeVar.GetValue(_type);
				default: return false;
			}
		}

		#endregion Public Methods
	}
}
