using UnityEngine;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	//! \ingroup Actions
	//! __Limit Variable Value:__ Limits the value of the specified @GameFlow{Variable}.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("es", "Limita el valor de la @GameFlow{Variable} especificada.")]
	[Help("en", "Limits the value of the specified @GameFlow{Variable}.")]
	[AddComponentMenu("GameFlow/Actions/Limit Variable Value")]
	public class LimitVariableValue : LimitValueAction
	{
		[SerializeField]
		private Variable _variable;

		//! The target @GameFlow{Variable}
		//!
		public Variable variable
		{
			get { return _variable; }
		}

		//! The @GameFlow{Action.execute|execute} method of User Actions must normally be overridden if the engine
		//! only have to execute an Action when referencing it in a @GameFlow{Flowchart} or a @GameFlow{Node}. 
		//! \copydetails GameFlow::Action::Execute()
		//! This method, on the other hand, performs the whole Action independently with no interaction with the 
		//! engine besides, of course, reading the @GameFlow{Variable|Variables} the user may include on this class as 
		//! configurable values when referencing it in the Editor.
		//!
		public override void Execute()
		{
			Execute(variable, this);
		}

		//! This method provides access to an instance of this Action through a static method, and it is used as follows: \n\n
		//! @code
		//! ExampleAction.Execute(); 				// This will execute an Action whose configuration is what it has as the default in the Editor.
		//!	ExampleAction.Execute(ExampleVar); 		// This will execute an Action whose @GameFlow{Variable|Variables} will be ExampleVar instead of its inspector default values.
		//! ExampleAction.Execute(ExampleVar1, 3.1f);	// This will execute an Action whose first @GameFlow{Variable} will be ExampleVariable1 instead of its inspector default value.
		//!												// The first 3 are default values.
		//! @endcode
		//!
		public static void Execute(Variable variable, LimitValueAction action)
		{
			if (variable == null)
			{
				return;
			}
			if (action == null)
			{
				return;
			}

			var v = (!variable.isIndirect) ? variable : variable.indirection; 
			if (v == null)
			{
				return;
			}
			if (v.isReadOnly)
			{
				return;
			}

			switch (v.dataType)
			{
				case DataType.Integer: v.intValue = Mathf.Clamp(v.intValue, action.intValue, action.maxIntValue); break;
				case DataType.Float: v.floatValue = Mathf.Clamp(v.floatValue, action.floatValue, action.maxFloatValue); break;
				case DataType.Vector2:
				{
					var vector2 = new Vector2();
					vector2.x = Mathf.Clamp(v.vector2Value.x, action.vector2Value.x, action.maxVector2Value.x);
					vector2.y = Mathf.Clamp(v.vector2Value.y, action.vector2Value.y, action.maxVector2Value.y);
					v.vector2Value = vector2;
				}
				break;
				case DataType.Vector3:
				{
					var vector3 = new Vector3();
					vector3.x = Mathf.Clamp(v.vector3Value.x, action.vector3Value.x, action.maxVector3Value.x);
					vector3.y = Mathf.Clamp(v.vector3Value.y, action.vector3Value.y, action.maxVector3Value.y);
					vector3.z = Mathf.Clamp(v.vector3Value.z, action.vector3Value.z, action.maxVector3Value.z);
					v.vector3Value = vector3;
				}
				break;
				case DataType.Rect:
				{
					var rect = RectExt.zero;
					rect.x = Mathf.Clamp(v.rectValue.x, action.rectValue.x, action.maxRectValue.x);
					rect.y = Mathf.Clamp(v.rectValue.y, action.rectValue.y, action.maxRectValue.y);
					rect.width = Mathf.Clamp(v.rectValue.width, action.rectValue.width, action.maxRectValue.width);
					rect.height = Mathf.Clamp(v.rectValue.height, action.rectValue.height, action.maxRectValue.height);
					v.rectValue = rect;
				}
				break;
			}
		}
	}
}
