using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Executes the contained actions for a number of times specified by a numeric range.
	/// </summary>
	[HelpAttribute("en", "Executes the contained actions for a number of times specified by a numeric range.")]
	/// <summary>
	/// Ejecuta las acciones contenidas un número de veces especificado mediante un rango numérico.
	/// </summary>
	[HelpAttribute("es", "Ejecuta las acciones contenidas un número de veces especificado mediante un rango numérico.")]
	[AddComponentMenu("GameFlow/Flow Control/For")]
	public class For: While
	{
		[SerializeField]
		private int _startValueInt = 1;
		[SerializeField]
		private float _startValueFloat = 1;

		[SerializeField]
		private int _endValueInt = 10;	
		[SerializeField]
		private float _endValueFloat = 10;

		[SerializeField]
		private int _incrementInt = 1;	
		[SerializeField]
		private float _incrementFloat = 1;

		[SerializeField]
		private Variable _variable;
		
		[SerializeField]
		private Variable _startValueVar;
		
		[SerializeField]
		private Variable _endValueVar;
		
		[SerializeField]
		private Variable _incrementVar;

		/// <summary>
		/// Makes the first evaluation keep the start value instead of incrementing.
		/// </summary>
		private bool firstIteration = true;

		public override void FirstStep()
		{
			// Without a counter variable nothing is reset and Evaluate falls back to the default
			// result.
			if(_variable != null) ResetCounter();

			base.FirstStep();
		}

		private void ResetCounter()
		{
			switch(_variable.dataType)
			{
			case DataType.Integer:
				_variable.intValue = _startValueVar.GetValue(_startValueInt);
				break;
			case DataType.Float:
				_variable.floatValue = _startValueVar.GetValue(_startValueFloat);
				break;
			}

			firstIteration = true;
		}

		private void UpdateCounter()
		{
			// The increment is applied after the test, so each check compares the value the
			// previous pass ran with, then steps.
			if(firstIteration) 
			{
				firstIteration = false;
				return;
			}

			switch(_variable.dataType)
			{
			case DataType.Integer:
				_variable.intValue += _incrementVar.GetValue(_incrementInt);
				break;
			case DataType.Float:
				_variable.floatValue += _incrementVar.GetValue(_incrementFloat);
				break;
			}
		}

		public override bool Evaluate(bool defaultResult)
		{
			if(_variable == null) return defaultResult;

			bool result = defaultResult;

			switch(_variable.dataType)
			{
			case DataType.Integer:
				// Stops once the last pass ran the end value, or before a step would pass it; start 1,
				// end 10 runs 1 to 10 with step 1 and 1 to 9 with step 2.
				int endInt = _endValueVar.GetValue(_endValueInt);
				int incrementInt = _incrementVar.GetValue(_incrementInt);
				int nextInt = _variable.intValue + incrementInt;
				result = _variable.intValue != endInt && (firstIteration || (incrementInt < 0 ? nextInt >= endInt : nextInt <= endInt));
				break;
			case DataType.Float:
				// Approximately tolerates float rounding from repeated increments.
				float endFloat = _endValueVar.GetValue(_endValueFloat);
				float incrementFloat = _incrementVar.GetValue(_incrementFloat);
				float nextFloat = _variable.floatValue + incrementFloat;
				result = !Mathf.Approximately(_variable.floatValue, endFloat) && (firstIteration || Mathf.Approximately(nextFloat, endFloat) || (incrementFloat < 0 ? nextFloat > endFloat : nextFloat < endFloat));
				break;
			}

			// Runs after the comparison so the test sees the value before this step.
			UpdateCounter();

			return result;
		}
	}
}
