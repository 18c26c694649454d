/*
 * Reuses all of VariableValueCondition's evaluation and adds only its own menu entry and help
 * text.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Parameter Value")]
	[Help("en", "Evaluates the value of the specified @GameFlow{Parameter}.")]
	[Help("es", "Evalúa el valor del parámetro (@GameFlow{Parameter}) especificado.")]
	public class ParameterValueCondition : VariableValueCondition
	{
	}
}
