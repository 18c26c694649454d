using System;
using System.Collections;
using System.IO;
using System.Reflection;
using GameFlow;
using UnityEngine;

namespace Games.Tests.Flow
{
	/// <summary>
	/// Builds scenes as a user would in the editor: components added in edit mode (so that Reset
	/// places blocks in their containers), fields set as the inspector would, then play mode.
	/// </summary>
	public static class Scene
	{
		private const BindingFlags Statics = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		/// <summary>
		/// A new scene, with the plug-in's static caches emptied as a new run of the player would
		/// have them.
		/// </summary>
		public static void New()
		{
			Host.NewScene();
			typeof(Variables).GetField("variableDictionary", Statics).SetValue(null, null);
			typeof(Parameters).GetField("parameterDictionary", Statics).SetValue(null, null);
			((IDictionary)typeof(EventObject).GetField("listenersByType", Statics).GetValue(null)).Clear();
			((IList)typeof(ProgramFinishEvent).GetField("listeners", Statics).GetValue(null)).Clear();
			((IDictionary)typeof(ActionExecutor).GetField("states", Statics).GetValue(null)).Clear();
			BlockInsertion.Reset();
			BlockInsertion.enabled = true;
			typeof(Game).GetField("_paused", Statics).SetValue(null, false);
			Game.over = false;
			GameSettings.language = LocalizationSettings.GetDefaultLanguage();
			Platform.current = Application.platform;
			Platform.type = PlatformType.Desktop;
			typeof(MouseController).GetField("mouseDown", Statics).SetValue(null, false);
			typeof(ApplicationEventController).GetField("_initialized", Statics).SetValue(null, false);
		}

		/// <summary>
		/// Adds a component in edit mode and sets its fields by name, as the inspector would:
		/// Add&lt;SetVariableValue&gt;(go, "_variable", v, "_intValue", 3).
		/// </summary>
		public static T Add<T>(GameObject go, params object[] fields) where T : Component
		{
			T component = go.AddComponent<T>();
			Set(component, fields);
			return component;
		}

		public static void Set(object target, params object[] fields)
		{
			for (int i = 0; i < fields.Length; i += 2)
			{
				Host.SetField(target, (string)fields[i], fields[i + 1]);
			}
		}

		/// <summary>
		/// Adds a variable with its id, data type and value, as the inspector would.
		/// </summary>
		public static T Var<T>(GameObject go, string id, DataType dataType, object value = null) where T : Variable
		{
			T v = go.AddComponent<T>();
			v.id = id;
			v.dataType = dataType;
			if (value is Enum)
			{
				v.type = value.GetType();
			}
			if (value != null)
			{
				Host.SetField(v, ValueField(dataType), value is Enum ? Convert.ToInt32(value) : value);
			}
			return v;
		}

		public static Variable Var(GameObject go, string id, DataType dataType, object value = null)
		{
			return Var<Variable>(go, id, dataType, value);
		}

		public static string ValueField(DataType dataType)
		{
			switch (dataType)
			{
				case DataType.String:
				case DataType.Tag:
					return "_stringValue";
				case DataType.Integer:
				case DataType.Layer:
				case DataType.Enum:
					return "_intValue";
				case DataType.Boolean:
				case DataType.Toggle:
					return "_boolValue";
				default:
					return "_" + char.ToLower(dataType.ToString()[0]) + dataType.ToString().Substring(1) + "Value";
			}
		}

		/// <summary>
		/// Enters play mode and runs the frames.
		/// </summary>
		public static void Play(int frames = 1)
		{
			Host.EnterPlayMode();
			Host.Frames(frames);
		}

		/// <summary>
		/// What the engine's console printed while the action ran.
		/// </summary>
		public static string Log(System.Action run)
		{
			TextWriter console = Console.Out;
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			try
			{
				run();
			}
			finally
			{
				Console.SetOut(console);
			}
			return writer.ToString();
		}
	}
}
