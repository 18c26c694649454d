using UnityEngine;
using System;

namespace GameFlow
{
	/// @ingroup instrumentation_actions
	/// @brief Get a property of the specified @GameFlow{Force}.
	/// @details
	/// #lang description
	/// @alang{en}
	/// Use this action to obtain a property of the input @GameFlow{Force}.
	/// It is generally used in other actions such as the @link{SendMessageToObject} action.
	/// @endlang
	///
	/// @alang{es}
	/// Use esta acción para obtener una propiedad de la @GameFlow{Force} introducida.
	/// Se suele utilizar en otras acciones, como por ejemplo en la acción @link{SendMessageToObject}. 
	/// @endlang
	/// @setting{setup}
	/// #lang param-force
	/// \param{enum:PropertyType,enum-items:AvailableProperties,default:Direction} Property
	/// @alang{en}Property to get from the input @GameFlow{Force}.@endlang
	/// @alang{es}Propiedad a obtener de la @GameFlow{Force} introducida.@endlang
	/// @settingsetup
	/// @settingvar
	/// #lang param-force
	/// #lang param-stored-output{GameObject}
	/// @settingvar
	[Help("en","Get a property of the specified @GameFlow{Force}.",
	      "es","Lee una propiedad de la fuerza (@GameFlow{Force}) especificada.")]
	[AddComponentMenu("GameFlow/Actions/Get Force Property")]
	public class GetForceProperty : Action, IExecutableInEditor
	{

		/// <summary>
		/// Values the action can read from a Force. The inspector stores the selection by enum
		/// value, so reordering or inserting members would change saved choices.
		/// </summary>
		public enum Property
		{
			Color,
			Direction,
			Id,
			Magnitude
		}
		
		[SerializeField] Force _force;
		[SerializeField] Variable _forceVar;
		
		[SerializeField] Variable _output;
		
		[SerializeField] Property _property = Property.Direction;
		
		
		/// <summary>
		/// Does nothing when there is no output variable or no Force can be resolved. In that case
		/// the output keeps its previous value.
		/// </summary>
		public override void Execute()
		{
			if (_output == null) return;
			
			// The variable, when bound, supplies the Force; otherwise the directly assigned _force
			// is used.
			Force force = _forceVar.GetValue(_force) as Force;
			if (force == null) return;

			// Each case writes the Force member with its own type, so the output variable receives
			// a Color, direction, id or magnitude value as is.
			switch (_property)
			{
				case Property.Color:
					_output.SetValue(force.color);
					break;
				case Property.Direction:
					_output.SetValue(force.direction);
					break;
				case Property.Id:
					_output.SetValue(force.id);
					break;
				case Property.Magnitude:
					_output.SetValue(force.magnitude);
					break;

				default:
					break;
			}
		}
	}
}
