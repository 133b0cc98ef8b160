using UnityEngine;

/// <summary>
/// Small conversions the game shares: a colour packed in an int as the server stores it, an int as
/// the four bytes of a custom property, and a layer set on a whole object tree.
/// </summary>
public static class OperatorUtil
{
	/// <summary>
	/// Packs the colour as 0xRRGGBBAA, each channel rounded to a byte; IntToColor reverses it.
	/// </summary>
	public static int ColorToInt(Color color)
	{
		return (ToByte(color.r) << 24) | (ToByte(color.g) << 16) | (ToByte(color.b) << 8) | ToByte(color.a);
	}

	public static Color IntToColor(int value)
	{
		return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
	}

	static int ToByte(float channel)
	{
		return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f);
	}

	/// <summary>
	/// Big-endian: the most significant byte first.
	/// </summary>
	public static byte[] IntToBytes(int value)
	{
		return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
	}

	public static int BytesToInt(byte[] bytes)
	{
		return (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
	}

	/// <summary>
	/// Puts the transform and everything under it on the layer.
	/// </summary>
	public static void SetLayer(this Transform root, int layer)
	{
		root.gameObject.layer = layer;
		for (int i = 0; i < root.childCount; i++)
		{
			SetLayer(root.GetChild(i), layer);
		}
	}
}
