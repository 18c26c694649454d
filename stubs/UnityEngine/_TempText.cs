// Stand-in for the Unity engine, which is not on these machines: TEMPORARY minimal declarations that
// other areas write (text, animation, rendering, camera), only so that the UI builds alone. Dropped at merge.
namespace UnityEngine
{
	public class Font : Object
	{
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public class Animator : Behaviour
	{
	}

	public class Material : Object
	{
	}

	public class Camera : Behaviour
	{
	}
}
