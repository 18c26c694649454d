/*
 * Switches one application-wide setting, picked by _property, to the value _valueVar.GetValue
 * returns for the matching inspector field. The bool field feeds RunInBackground and the int field
 * feeds TargetFrameRate, while _valueVar is shared by both.
 */
using UnityEngine;

namespace GameFlow
{
	[UnityEngine.AddComponentMenu("GameFlow/Actions/Set Application Property")]
	[Help("en", "Sets a general property of the application.")]
	[Help("es", "Modifica una propiedad general de la aplicación.")]
	public class SetApplicationProperty : Action, IExecutableInEditor {
	
		public enum Property {
			RunInBackground,
			TargetFrameRate,
		}
		
		[UnityEngine.SerializeField]
		private bool _boolValue;
		[UnityEngine.SerializeField]
		private Variable _valueVar;
		
		[UnityEngine.SerializeField]
		private Property _property = Property.TargetFrameRate;
		[UnityEngine.SerializeField]
		private int _intValue = 60;
		
		protected override void OnReset() {
		}
		
		public override void Setup() {
		}

		public override void Execute() {
			switch (this._property) {
				
				case SetApplicationProperty.Property.RunInBackground:
					Application.runInBackground = this._valueVar.GetValue(this._boolValue);
					break;
					
				case SetApplicationProperty.Property.TargetFrameRate:
					Application.targetFrameRate = this._valueVar.GetValue(this._intValue);
					// While vSyncCount is above zero, Unity paces frames by the display refresh
					// and ignores targetFrameRate, so vertical sync is switched off each time a
					// frame rate is set.
					QualitySettings.vSyncCount = 0;
					break;
		
			}
		}
	}
}
