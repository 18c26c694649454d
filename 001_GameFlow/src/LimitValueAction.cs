using UnityEngine;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	public abstract class LimitValueAction : ValueAction, IExecutableInEditor
	{
		[SerializeField]
		private int _maxIntValue;

		[SerializeField]
		private float _maxFloatValue;

		[SerializeField]
		private Rect _maxRectValue;

		[SerializeField]
		private Vector2 _maxVector2Value;

		[SerializeField]
		private Vector3 _maxVector3Value;

		[SerializeField]
		private Variable _maxValueVar;

		public int maxIntValue
		{
			get { return _maxValueVar.GetValue(_maxIntValue); }
		}

		public float maxFloatValue
		{
			get { return _maxValueVar.GetValue(_maxFloatValue); }
		}

		public Rect maxRectValue
		{
			get { return _maxValueVar.GetValue(_maxRectValue); }
		}

		public Vector2 maxVector2Value
		{
			get { return _maxValueVar.GetValue(_maxVector2Value); }
		}

		public Vector3 maxVector3Value
		{
			get { return _maxValueVar.GetValue(_maxVector3Value); }
		}

		public Variable maxValueVar
		{
			get { return _maxValueVar; }
		}
	}
}
