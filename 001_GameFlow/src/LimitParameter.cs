using UnityEngine;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	//! \ingroup Actions
	//! __Limit Parameter:__ Limits the value of the specified @GameFlow{Parameter}.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("en", "Limits the value of the specified @GameFlow{Parameter}.")]
	[Help("es", "Limita el valor del parámetro (@GameFlow{Parameter}) especificado.")]
	[AddComponentMenu("GameFlow/Actions/Limit Parameter")]
	public class LimitParameter : LimitParameterValue
	{
	}
}
