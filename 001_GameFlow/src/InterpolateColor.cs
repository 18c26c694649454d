using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	//! \ingroup Actions
	//! __Interpolate Color:__ Interpolates the color of the specified @UnityManual{GameObject} to match another.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("en", "Interpolates the color of the specified " +
	            "@UnityManual{GameObject} " +
	            "to match another.")]
	
	//! __Interpolar Color:__ Interpola el color del @UnityManual{GameObject} especificado hasta que coincida con otro dado.
	//!
	[Help("es", "Interpola el color del " + 
	            "@UnityManual{GameObject} " + 
	            "especificado hasta que coincida con otro dado.")]
	[AddComponentMenu("GameFlow/Actions/Interpolate Color")]
	public class InterpolateColor : TimeAction, IExecutableInEditor
	{
		[SerializeField]
		private GameObject _target;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private Color _color = Color.clear;

		[SerializeField]
		private Variable _colorVar = null;

		private	bool _finished = false;
		private	Material _material;
		private	Color _materialStartColor;
		private GUIText _guiText;
		private Color _guiTextStartColor;
		private GUITexture _guiTexture;
		private Color _guiTextureStartColor;
		private Text _text;
		private Color _textStartColor;
		private Image _image;
		private Color _imageStartColor;

		//! The target @UnityManual{GameObject}
		//!
		public GameObject target
		{
			get { return _targetVar.GetValue(_target) as GameObject; }
		}

		//! The target @UnityManual{Color}
		//!
		public Color color
		{
			get { return _colorVar.GetValue(_color); }
		}

		protected override void OnReset()
		{
			base.OnReset();
			_target = gameObject;
		}

		public override void FirstStep()
		{
			_finished = true;
			// Components cached by an earlier run are dropped, so only this target's are interpolated.
			_material = null;
			_text = null;
			_image = null;
			_guiText = null;
			_guiTexture = null;
			if (target == null)
			{
				return;
			}
			bool instantly = (duration == 0 || !Application.isPlaying);

			var renderer = target.GetComponent<Renderer>();
			if (renderer != null)
			{
				_material = renderer.material;
				if (_material != null)
				{
					if (instantly)
					{
						_material.color = color;
					}
					else
					{
						_materialStartColor = _material.color;
						_finished = false;
					}
				}
			}

			var text = target.GetComponent<Text>();
			if (text != null)
			{
				if (instantly)
				{
					text.color = color;
				}
				else
				{
					_text = text;
					_textStartColor = text.color;
					_finished = false;
				}
			}

			var image = target.GetComponent<Image>();
			if (image != null)
			{
				if (instantly)
				{
					image.color = color;
				}
				else
				{
					_image = image;
					_imageStartColor = image.color;
					_finished = false;
				}
			}

			var guitext = target.GetComponent<GUIText>();
			if (guitext != null)
			{
				if (instantly)
				{
					guitext.color = color;
				}
				else
				{
					_guiText = guitext;
					_guiTextStartColor = guitext.color;
					_finished = false;
				}
			}

			var guitexture = target.GetComponent<GUITexture>();
			if (guitexture != null)
			{
				if (instantly)
				{
					guitexture.color = color;
				}
				else
				{
					_guiTexture = guitexture;
					_guiTextureStartColor = guitexture.color;
					_finished = false;
				}
			}

			if (_finished == false)
			{
				base.FirstStep();
			}
		}
		
		public override void Step()
		{
			float elapsed = timer.elapsedTimeDelta;

			if (_material != null)
			{
				_material.color = Color.Lerp(_materialStartColor, color, elapsed);
			}

			if (_text != null)
			{
				_text.color = Color.Lerp(_textStartColor, color, elapsed);
			}

			if (_image != null)
			{
				_image.color = Color.Lerp(_imageStartColor, color, elapsed);
			}

			if (_guiText != null)
			{
				_guiText.color = Color.Lerp(_guiTextStartColor, color, elapsed);
			}

			if (_guiTexture != null)
			{
				_guiTexture.color = Color.Lerp(_guiTextureStartColor, color, elapsed);
			}
		}
	
		public override bool Finished()
		{
			return _finished || base.Finished();
		}
	}
}
