using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	//! \ingroup Actions
	//! __Invoke Method:__ Executes the specified method using Reflection.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("en", "Executes the specified method using Reflection.")]
	[Help("es", "Ejecuta el método especificado usando Reflection.")]
	[AddComponentMenu("GameFlow/Actions/Invoke Method")]
	public class InvokeMethod : Action
	{
		[SerializeField]
		private MonoBehaviour _target;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private string _methodName;

		[SerializeField]
		private int _methodIndex;

		[SerializeField]
		private List<string> _strings = new List<string>();

		[SerializeField]
		private List<int> _ints = new List<int>();

		[SerializeField]
		private List<float> _floats = new List<float>();

		[SerializeField]
		private List<Vector2> _vector2s = new List<Vector2>();

		[SerializeField]
		private List<Vector3> _vector3s = new List<Vector3>();

		[SerializeField]
		private List<Rect> _rects = new List<Rect>();

		[SerializeField]
		private List<Color> _colors = new List<Color>();

		[SerializeField]
		private List<UnityEngine.Object> _objects = new List<UnityEngine.Object>();

		[SerializeField]
		private List<Variable> _parameters = new List<Variable>();

		[SerializeField]
		private Variable _output;

		private MonoBehaviour _lastTarget;
		private MethodInfo _method;
		private object[] _parameterValues;
		private Type[] _paramTypes;
		private DataType[] _paramDataTypes;

		//! The target @UnityManual{MonoBehaviour}
		//!
		public MonoBehaviour target
		{
			get { return _targetVar.GetValue(_target) as MonoBehaviour; }
		}

		void Awake()
		{
			_lastTarget = target;
			Refresh();
		}

		void Refresh()
		{
			_method = null;
			MethodInfo[] methods = ReflectionUtils.GetMethods(_lastTarget, true);
			if (methods == null)
			{
				return;
			}
			for (int i = 0; i < methods.Length; i++)
			{
				ParameterInfo[] parameters = methods[i].GetParameters();
				string paramsStr = (parameters.Length > 0) ? " ( " : "";
				if (parameters.Length > 0)
				{
					for (int j = 0; j < parameters.Length; j++)
					{
						string ptypeName = TypeUtils.GetName(parameters[j].ParameterType);
						paramsStr += ptypeName + ((j >= parameters.Length-1) ? "" : ", ");
					}
					paramsStr += " )";
				}
				if (_methodName == methods[i].Name+paramsStr)
				{
					_method = methods[i];
					break;
				}
			}
			if (_method != null)
			{
				ParameterInfo[] parameters = _method.GetParameters();
				if (parameters.Length > 0)
				{
					_parameterValues = new object[parameters.Length];
					_paramTypes = new Type[parameters.Length];
					_paramDataTypes = new DataType[parameters.Length];
					for (int i = 0; i < parameters.Length; i++)
					{
						_paramTypes[i] = parameters[i].ParameterType;
						_paramDataTypes[i] = DataTypeUtils.ToDataType(parameters[i].ParameterType);
					}
				}
			}
		}
		
		public override void Execute()
		{
			var target = this.target;
			if (target != _lastTarget)
			{
				if (_lastTarget != null)
				{
					if (target == null || !_lastTarget.GetType().IsAssignableFrom(target.GetType()))
					{
						return;
					}
				}
				_lastTarget = target;
				Refresh();
			}
			if (_method != null)
			{
				if (_strings.Count == 0)
				{
					for (int i = 0; i < _parameters.Count; i++)
					{
						_parameterValues[i] = (_parameters[i] != null) ? _parameters[i].GetValueAsObject() : null;
					}
				}
				else
				{
					for (int i = 0; i < _parameters.Count; i++)
					{
						switch (_paramDataTypes[i])
						{
							case DataType.String:
							case DataType.Tag: 
								_parameterValues[i] = _parameters[i].GetValue(_strings[i]);
								break;
							case DataType.Integer:
							case DataType.Layer:
								_parameterValues[i] = _parameters[i].GetValue(_ints[i]);
								break;
							case DataType.Float:
								_parameterValues[i] = _parameters[i].GetValue(_floats[i]);
								break;
							case DataType.Boolean:
							case DataType.Toggle:
								_parameterValues[i] = (_parameters[i].GetValue(_ints[i]) != 0);
								break;
							case DataType.Vector2:
								_parameterValues[i] = _parameters[i].GetValue(_vector2s[i]);
								break;
							case DataType.Vector3:
								_parameterValues[i] = _parameters[i].GetValue(_vector3s[i]);
								break;
							case DataType.Rect:
								_parameterValues[i] = _parameters[i].GetValue(_rects[i]);
								break;
							case DataType.Color:
								_parameterValues[i] = _parameters[i].GetValue(_colors[i]);
								break;
							case DataType.Object:
								_parameterValues[i] = _parameters[i].GetValue(_objects[i]);
								break;
							case DataType.Enum: 
								_parameterValues[i] = _parameters[i].GetValue((Enum)Enum.ToObject(_paramTypes[i], Convert.ToInt32(_ints[i])));
								break;
						}
					}
				}
				Execute(_lastTarget, _method, _parameterValues, _output);
			}
		}

		//! This method provides access to an instance of this Action through a static method, and it is used as follows: \n\n
		//! @code
		//! ExampleAction.Execute(); 				// This will execute an Action whose configuration is what it has as the default in the Editor.
		//!	ExampleAction.Execute(ExampleVar); 		// This will execute an Action whose @GameFlow{Variable|Variables} will be ExampleVar instead of its inspector default values.
		//! ExampleAction.Execute(ExampleVar1, 3.1f);	// This will execute an Action whose first @GameFlow{Variable} will be ExampleVariable1 instead of its inspector default value.
		//!												// The first 3 are default values.
		//! @endcode
		//!
		public static void Execute(MonoBehaviour target, MethodInfo method, object[] parameterValues, Variable output)
		{
			if (target == null)
			{
				return;
			}
			if (method == null)
			{
				return;
			}

			try
			{
				object o = method.Invoke(target, parameterValues);
				if (output == null)
				{
					return;
				}
				switch (output.dataType)
				{
					case DataType.String: output.SetValue(Convert.ToString(o)); break;
					case DataType.Tag: output.SetTagValue(Convert.ToString(o)); break;
					case DataType.Integer: output.SetValue(Convert.ToInt32(o)); break;
					case DataType.Layer: output.SetLayerValue(Convert.ToInt32(o)); break;
					case DataType.Float: output.SetValue((float)Convert.ToDouble(o)); break;
					case DataType.Boolean: output.SetValue(Convert.ToBoolean(o)); break;
					case DataType.Toggle: output.SetToggleValue(Convert.ToBoolean(o)); break;
					case DataType.Vector2: output.SetValue((Vector2)o); break;
					case DataType.Vector3: output.SetValue((Vector3)o); break;
					case DataType.Rect: output.SetValue((Rect)o); break;
					case DataType.Color: output.SetValue((Color)o); break;
					case DataType.Object: output.SetValue((UnityEngine.Object)o, output.type); break;
					case DataType.Enum: output.SetValue((Enum)Enum.ToObject(output.type, Convert.ToInt32(o))); break;
				}
			}
			catch (Exception e)
			{
				bool converted = true;
				ParameterInfo[] parameters = method.GetParameters();
				for (int i = 0; i < parameters.Length; i++)
				{
					if (parameterValues[i] != null && parameters[i].ParameterType != parameterValues[i].GetType())
					{
						Log.Error("ERROR: Failed to convert Parameter \""+StringUtils.SplitCamelCase(parameters[i].Name)+"\"   >>  Expected Type: "+TypeUtils.GetName(parameters[i].ParameterType)+"   >>  Current Type: "+TypeUtils.GetName(parameterValues[i].GetType()));
						converted = false;
					}
				}
				// With the parameters converted, the method itself failed (its exception comes
				// wrapped) or its result did not fit the output.
				if (converted)
				{
					Log.Error(e.InnerException ?? e, target);
				}
			}
		}
	}
}
