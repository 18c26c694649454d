using UnityEngine;

namespace GameFlow
{
	/// Prints a message in the Console window.
	/// <summary>
	/// Imprime un mensaje en la consola.
	/// </summary>
	/// <para>Imprime un mensaje en la ventana de Consola.</para>
	[Help("en", "Prints a message in the Console window.")]
	[Help("es", "Imprime un mensaje en la ventana de Consola.")]
	[AddComponentMenu("GameFlow/Actions/Log Message")]
	public class LogMessage : Action, IExecutableInEditor
	{
		[SerializeField] MessageType _messageType = MessageType.Info;
		[SerializeField] Variable _messageTypeVar;
		[SerializeField] Variable _messageVar;
		[SerializeField] string _message = string.Empty;

		/// The type of the log to print.
		/// <summary>
		/// Tipo del mensaje a largar.
		/// </summary>
		/// <para>El tipo del mensaje a mostrar en la consola.</para>
		protected MessageType messageType { get { return (MessageType)_messageTypeVar.GetValue(_messageType); } }

		/// The message to print.
		/// <summary>
		/// El mensaje a mostrar.
		/// </summary>
		/// <para>El mensaje de texto que se mostrará en la consola.</para>
		protected string message { get { return StringUtils.Expanded(_messageVar.GetValue(_message)); } }

		void Awake()
		{
			// Walks up the chain of containing actions until the container is not an Action; the
			// result is not kept.
			for (Object o = container; o as Action != null; o = (o as Action).container);
		}

		/// <summary>
		/// Left empty so resetting this action restores nothing beyond the field defaults.
		/// </summary>
		protected override void OnReset() {}

		/// The possible types of log messages.
		/// <summary>
		/// Posibles tipos de mensajes.
		/// </summary>
		/// <para>Los posibles tipos de mensajes en la consola.</para>
		public enum MessageType : int
		{
			/// Normal messages.
			/// <summary>
			/// Mensajes normales.
			/// </summary>
			/// <para>Mensajes normales en la consola.</para>
			Info		= 0,

			/// Warning alert messages.
			/// <summary>
			/// Alerta con mensaje de advertencia.
			/// </summary>
			/// <para>Una alerta con un mensaje de advertencia.</para>
			Warning		= 1,

			/// Error messages.
			/// <summary>
			/// Mensajes de error.
			/// </summary>
			/// <para>Mensajes de error en la consola.</para>
			Error		= 2
		}


		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta un mensaje de consola.</para>
		public override void Execute()
		{
			// A value outside the three known types, possible when it comes from a variable,
			// prints nothing.
			switch (messageType) {
			case MessageType.Info:
				// Passing the game object as context lets a click on the console entry select it.
				Debug.Log (message, gameObject);
				break;
			case MessageType.Warning:
				Debug.LogWarning (message, gameObject);
				break;
			case MessageType.Error:
				Debug.LogError (message, gameObject);
				break;
			}
		}
	}
}
