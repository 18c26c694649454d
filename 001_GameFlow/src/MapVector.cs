using UnityEngine;

namespace GameFlow
{
	/// Sets one of the components of the vector stored in the specified variable.
	/// <summary>
	/// Modifica un vector.
	/// </summary>
	/// <para>Modifica una de las componentes del vector guardado en la @GameFlow{Variable} especificada.</para>
	[Help("en", "Maps the components of the vector stored in the specified @GameFlow{Variable}.")]
	[Help("es", "Modifica una de las componentes del vector guardado en la @GameFlow{Variable} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Map Vector")]
	public class MapVector : Action, IExecutableInEditor
	{
		[SerializeField] InputType _inputType = InputType.Vector2;
		[SerializeField] Vector2 _vector2Value;
		[SerializeField] Vector3 _vector3Value;
		[SerializeField] Variable _valueVar;
		[SerializeField] Vector2Mapping _mapXToV2 = Vector2Mapping.X;
		[SerializeField] Vector2Mapping _mapYToV2 = Vector2Mapping.Ignore;
		[SerializeField] Vector2Mapping _mapZToV2 = Vector2Mapping.Y;
		[SerializeField] Vector3Mapping _mapXToV3 = Vector3Mapping.X;
		[SerializeField] Vector3Mapping _mapYToV3 = Vector3Mapping.Ignore;
		[SerializeField] Vector3Mapping _mapZToV3 = Vector3Mapping.Z;
		[SerializeField] Variable _output;
		[SerializeField] OutputType _outputType = OutputType.Vector3;

		/// The possible types of input.
		/// <summary>
		/// Posibles entradas de vector.
		/// </summary>
		/// <para>Las posibles entradas de vector a mapear.</para>
		public enum InputType : int
		{
			/// 2-dimensional vector.
			/// <summary>
			/// Vector 2D.
			/// </summary>
			/// <para>Vector de 2 dimensiones.</para>
			Vector2 = 0,

			/// 3-dimensional vector.
			/// <summary>
			/// Vector 3D.
			/// </summary>
			/// <para>Vector de 3 dimensiones.</para>
			Vector3 = 1
		}

		/// The possible types of output.
		/// <summary>
		/// Posibles salidas de vector.
		/// </summary>
		/// <para>Las posibles salidas de vector mapeado.</para>
		public enum OutputType : int
		{
			/// 2-dimensional vector.
			/// <summary>
			/// Vector 2D.
			/// </summary>
			/// <para>Vector de 2 dimensiones.</para>
			Vector2 = 0,

			/// 3-dimensional vector.
			/// <summary>
			/// Vector 3D.
			/// </summary>
			/// <para>Vector de 3 dimensiones.</para>
			Vector3 = 1
		}

		/// The possible mappings for Vector2 values.
		/// <summary>
		/// Mapeos posibles para Vector2.
		/// </summary>
		/// <para>Los posibles mapeos posibles para los datos Vector2.</para>
		public enum Vector2Mapping
		{
			/// X component.
			/// <summary>
			/// Componente X.
			/// </summary>
			/// <para>La componente X.</para>
			X,

			/// Y component.
			/// <summary>
			/// Componente Y.
			/// </summary>
			/// <para>La component Y.</para>
			Y,

			/// Ignore.
			/// <summary>
			/// Ignorar.
			/// </summary>
			/// <para>No realiza nada.</para>
			Ignore
		}

		/// The possible mappings for Vector3 values.
		/// <summary>
		/// Mapeos posibles para Vector3.
		/// </summary>
		/// <para>Los posibles mapeos para los datos Vector3.</para>
		public enum Vector3Mapping
		{
			/// X component.
			/// <summary>
			/// Componente X.
			/// </summary>
			/// <para>La componente X.</para>
			X,

			/// Y component.
			/// <summary>
			/// Componente Y.
			/// </summary>
			/// <para>La componente Y.</para>
			Y,

			/// Z component.
			/// <summary>
			/// Componente Z.
			/// </summary>
			/// <para>Ls componente Z.</para>
			Z,

			/// Ignore.
			/// <summary>
			/// Ignorar.
			/// </summary>
			/// <para>No realiza nada.</para>
			Ignore
		}

		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta la acción. Mapea un vector en otro.</para>
		public override void Execute()
		{
			// Without an output variable nothing is read or written.
			if (_output == null)
				return;
			switch (_outputType) {
			case OutputType.Vector2:
				// Starts from the current output so components set to Ignore keep their stored
				// values.
				Vector2 result2 = _output.vector2Value;
				switch (_inputType) {
				case InputType.Vector2:
					Vector2 value2 = _valueVar.GetValue(_vector2Value);
					if (_mapXToV2 != Vector2Mapping.Ignore)
						result2.x = value2 [(int)_mapXToV2];
					if (_mapYToV2 != Vector2Mapping.Ignore)
						result2.y = value2 [(int)_mapYToV2];
					break;
				case InputType.Vector3:
					Vector3 value3 = _valueVar.GetValue(_vector3Value);
					// With a 2D output the Z mappings are never read; only X and Y are filled.
					if (_mapXToV3 != Vector3Mapping.Ignore)
						result2.x = value3 [(int)_mapXToV3];
					if (_mapYToV3 != Vector3Mapping.Ignore)
						result2.y = value3 [(int)_mapYToV3];
					break;
				}
				_output.vector2Value = result2;
				break;
			case OutputType.Vector3:
				// Example: input (1,2,3), X to Z, Y ignored, Z to X, stored output (7,8,9) gives
				// (3,8,1).
				Vector3 result3 = _output.vector3Value;
				switch (_inputType) {
				case InputType.Vector2:
					Vector2 value2 = _valueVar.GetValue(_vector2Value);
					if (_mapXToV2 != Vector2Mapping.Ignore)
						result3.x = value2 [(int)_mapXToV2];
					if (_mapYToV2 != Vector2Mapping.Ignore)
						result3.y = value2 [(int)_mapYToV2];
					// The Vector2 Z mapping copies one of the two input components into Z; by
					// default Y goes to Z.
					if (_mapZToV2 != Vector2Mapping.Ignore)
						result3.z = value2 [(int)_mapZToV2];
					break;
				case InputType.Vector3:
					Vector3 value3 = _valueVar.GetValue(_vector3Value);
					if (_mapXToV3 != Vector3Mapping.Ignore)
						result3.x = value3 [(int)_mapXToV3];
					if (_mapYToV3 != Vector3Mapping.Ignore)
						result3.y = value3 [(int)_mapYToV3];
					if (_mapZToV3 != Vector3Mapping.Ignore)
						result3.z = value3 [(int)_mapZToV3];
					break;
				}
				_output.vector3Value = result3;
				break;
			}
		}
	}
}
