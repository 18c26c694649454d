using UnityEngine;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	//! \ingroup Actions
	//! __Invert String:__ Inverts the text stored in the specified @GameFlow{Variable}.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("en", "Inverts the text " +
	            "stored in the specified " +
	            "@GameFlow{Variable}.")]
	
	//! __Invertir texto:__ Invierte el texto guardado en la @GameFlow{Variable} especificada.
	//!
	[Help("es", "Invierte el texto " +
	            "guardado en la " +
	            "@GameFlow{Variable} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Invert String")]
	public class InvertString : Action, IExecutableInEditor
	{
		[SerializeField]
		private Variable _variable;

		//! The @GameFlow{Action.execute|execute} method of User Actions must normally be overridden if the engine
		//! only have to execute an Action when referencing it in a @GameFlow{Flowchart} or a @GameFlow{Node}. 
		//! \copydetails GameFlow::Action::Execute()
		//! This method, on the other hand, performs the whole Action independently with no interaction with the 
		//! engine besides, of course, reading the @GameFlow{Variable|Variables} the user may include on this class as 
		//! configurable values when referencing it in the Editor.
		//!
		public override void Execute()
		{
			Execute(_variable);
		}

		//! This method provides access to an instance of this Action through a static method, and it is used as follows: \n\n
		//! @code
		//! ExampleAction.Execute(); 				// This will execute an Action whose configuration is what it has as the default in the Editor.
		//!	ExampleAction.Execute(ExampleVar); 		// This will execute an Action whose @GameFlow{Variable|Variables} will be ExampleVar instead of its inspector default values.
		//! ExampleAction.Execute(ExampleVar1, 3.1f);	// This will execute an Action whose first @GameFlow{Variable} will be ExampleVariable1 instead of its inspector default value.
		//!												// The first 3 are default values.
		//! @endcode
		//!
		public static void Execute(Variable variable)
		{
			if (variable == null)
			{
				return;
			}

			var v = (!variable.isIndirect) ? variable : variable.indirection; 
			if (v == null)
			{
				return;
			}
			v.SetValue(StringUtils.Inverted(v.GetValue("")));
		}
	}
}
