using UnityEngine;

namespace GameFlow
{
	/// @ingroup transformation_actions
	/// @brief Get the fractional part of the specified numeric value.
	///
	/// @details
	/// #lang description
	/// @alang{en}
	/// This action returns the fractional part of any numerical value (float, int).
	///
	/// In case of an integer, the fractional part is the unit. In a floating point
	/// value, it is the decimal of the value.
	/// @endlang
	///
	/// @alang{es}
	/// Esta acción devuelve la parte fraccional de un valor numérico.
	///
	/// En el caso de un valor int, la parte fraccional es la unidad. En un valor float,
	/// es el decimal del valor. 
	/// @endlang
	///
	/// @setting{setup}
	/// #lang param-decimals
	/// \param{bool,ApiOptional,default:false} asInt
	/// @alang{en}Round the value and return an integer as result.@endlang
	/// @alang{es}Si se activa esta opción obtendremos un valor redondeado en int.@endlang
	/// @settingsetup
	///
	/// @settingvar
	/// #lang param-value
	/// #lang param-stored-output{int}
	/// @settingvar
	[Help("en", "Get the fractional part of the specified numeric value.",
	      "es","Devuelve la parte fraccional del valor numérico especificado.")]
	[AddComponentMenu("GameFlow/Actions/Get Fractional Part")]
	public class GetFractionalPart : Action, IExecutableInEditor
	{

		[SerializeField] float _value;
		[SerializeField] Variable _valueVar;
		[SerializeField] Variable _output;
		
		/// <summary>
		/// When true, the result is scaled by 10^_decimals and stored as an int.
		/// </summary>
		[SerializeField] bool _asInt = false;
		/// <summary>
		/// Number of decimal places kept when rounding the fractional part.
		/// </summary>
		[SerializeField] int _decimals = 2;
		
		
		/// <summary>
		/// Reads from the bound variable when there is one, falling back to the serialized _value.
		/// </summary>
		public float value { get { return _valueVar.GetValue(_value); } }
		
		
		public override void Execute()
		{
			if (_output != null)
			{
				// The static overload does the math. The instance method only chooses the output
				// type.
				float number = Execute(value, _decimals, _asInt);
				if(_asInt)
					_output.SetValue(Mathf.RoundToInt(number));
				else
					_output.SetValue(number);
			}
		}
		
		
		/// <summary>
		/// Floor for non-negative and Ceil for negative values truncate toward zero, so the sign is
		/// kept. For example, 3.14159 with decimals 2 gives 0.14, or 14 as int; -2.75 gives -0.75,
		/// or -75.
		/// </summary>
		public static float Execute(float value, int decimals, bool asInt)
		{
			// get the fractional part
			float fractional = value - ((value >= 0) ? Mathf.Floor(value): Mathf.Ceil(value));
			
			// round it
			fractional = (float)System.Math.Round(fractional, decimals);
			
			// as int?
			return !asInt ? fractional : fractional * Mathf.Pow(10, decimals);
		}
	}
}
