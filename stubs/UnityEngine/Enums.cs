// Stand-in for Unity's small enums (input, text, textures, cameras, animation), with Unity's values.
namespace UnityEngine
{
	/// <summary>
	/// Only four of Unity's key codes are defined in this stub, each with Unity's value; any other
	/// key has no name here.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		Menu = 319
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum TextClipping
	{
		Overflow,
		Clip
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public enum FilterMode
	{
		Point,
		Bilinear,
		Trilinear
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1
	}

	public enum RenderTextureReadWrite
	{
		Default,
		Linear,
		sRGB
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public enum Space
	{
		World,
		Self
	}

	public enum TouchScreenKeyboardType
	{
		Default,
		ASCIICapable,
		NumbersAndPunctuation,
		URL,
		NumberPad,
		PhonePad,
		NamePhonePad,
		EmailAddress
	}
}
