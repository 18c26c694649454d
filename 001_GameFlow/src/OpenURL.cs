using UnityEngine;

namespace GameFlow
{
	/// Opens the specified Url in the default browser.
	/// <summary>
	/// Abre URL en navegador.
	/// </summary>
	/// <para>Abre la Url especificada en el navegador por defecto.</para>
	[Help("en", "Opens the specified Url in the default browser.")]
	[Help("es", "Abre la Url especificada en el navegador por defecto.")]
	[AddComponentMenu("GameFlow/Actions/Open URL")]
	public class OpenURL : Action, IExecutableInEditor
	{
		[SerializeField] Variable _urlVar;
		[SerializeField] string _url = "http://google.com";
		
		/// The Url to open.
		/// <summary>
		/// La URL que se va a ejecutar.
		/// </summary>
		/// <para>Url a abrir en el navegador.</para>
		protected string url { get { return StringUtils.Expanded(_urlVar.GetValue(_url)); } }
		
		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta la acción. Realiza la apertura en el navegador.</para>
		public override void Execute()
		{
			// The address is expanded before use, so embedded references are resolved at execution
			// time.
			Execute(url);
		}

		/// Opens the specified URL in the default browser.
		/// <param name="url">URL a abrir o Url a abrir .</param>
		/// <summary>
		/// Abre la URL especificada en el navegador.
		/// </summary>
		/// <para>Abre la Url o URL especificada en el navegador.</para>
		public static void Execute(string url)
		{
			// Null or empty addresses are skipped so nothing is opened.
			if (url == null || url.Length == 0)
				return;
			Application.OpenURL(url);
		}
	}
}
