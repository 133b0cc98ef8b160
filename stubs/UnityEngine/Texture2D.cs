// Stand-in for Unity's Texture2D: an image whose pixels are kept in memory (bottom row first).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color[] mPixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width;
			mHeight = height;
			this.format = format;
			mPixels = new Color[Math.Max(width, 0) * Math.Max(height, 0)];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap)
		{
		}

		public TextureFormat format { get; private set; }

		public Color GetPixel(int x, int y)
		{
			if (mWidth == 0 || mHeight == 0)
			{
				return new Color(0f, 0f, 0f, 0f);
			}
			// Out-of-range coordinates always clamp to the edge here; Unity clamps or repeats by
			// the texture's wrap mode, which repeats by default.
			x = Mathf.Clamp(x, 0, mWidth - 1);
			y = Mathf.Clamp(y, 0, mHeight - 1);
			return mPixels[y * mWidth + x];
		}

		/// <summary>u and v in 0..1 across the image, blended between the four nearest pixels.</summary>
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * mWidth - 0.5f;
			float fy = v * mHeight - 0.5f;
			int x = (int)Math.Floor(fx);
			int y = (int)Math.Floor(fy);
			float tx = fx - x;
			float ty = fy - y;
			Color bottom = GetPixel(x, y) * (1f - tx) + GetPixel(x + 1, y) * tx;
			Color top = GetPixel(x, y + 1) * (1f - tx) + GetPixel(x + 1, y + 1) * tx;
			return bottom * (1f - ty) + top * ty;
		}

		public Color[] GetPixels()
		{
			return (Color[])mPixels.Clone();
		}

		public Color[] GetPixels(int miplevel)
		{
			// The mip level is ignored and the full-size pixels come back; Unity returns that
			// level's pixels.
			return GetPixels();
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < mWidth && y < mHeight)
			{
				mPixels[y * mWidth + x] = color;
			}
		}

		public void SetPixels(Color[] colors)
		{
			// Any length other than width*height throws here, though Unity accepts a longer array,
			// as this message says.
			if (colors.Length != mPixels.Length)
			{
				throw new ArgumentException("Array size must be at least width*height");
			}
			Array.Copy(colors, mPixels, mPixels.Length);
		}

		public void SetPixels(Color[] colors, int miplevel)
		{
			SetPixels(colors);
		}

		/// <summary>Copies a block of the active render texture's pixels to (destX, destY).</summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			// With no active render texture, every copied pixel becomes transparent black; Unity
			// reads from the screen in that case.
			Texture2D from = RenderTexture.active != null ? RenderTexture.active.mImage : null;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					Color color = from != null ? from.GetPixel((int)source.x + x, (int)source.y + y) : new Color(0f, 0f, 0f, 0f);
					SetPixel(destX + x, destY + y, color);
				}
			}
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
			ReadPixels(source, destX, destY, true);
		}

		/// <summary>Pixels are used as set; there is no GPU copy to update.</summary>
		public void Apply()
		{
		}

		/// <summary>An 8-bit RGBA PNG of the pixels.</summary>
		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[mHeight * (mWidth * 4 + 1)];
			int at = 0;
			for (int y = mHeight - 1; y >= 0; y--)
			{
				raw[at++] = 0;
				for (int x = 0; x < mWidth; x++)
				{
					Color32 c = ToColor32(mPixels[y * mWidth + x]);
					raw[at++] = c.r;
					raw[at++] = c.g;
					raw[at++] = c.b;
					raw[at++] = c.a;
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteBigEndian(header, 0, (uint)mWidth);
			WriteBigEndian(header, 4, (uint)mHeight);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			MemoryStream compressed = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
			{
				zlib.Write(raw, 0, raw.Length);
			}
			WriteChunk(png, "IDAT", compressed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static Color32 ToColor32(Color c)
		{
			return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
		}

		static byte ToByte(float f)
		{
			return (byte)Mathf.Clamp(Mathf.RoundToInt(f * 255f), 0, 255);
		}

		static void WriteBigEndian(byte[] buffer, int offset, uint value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}

		static void WriteChunk(Stream png, string type, byte[] data)
		{
			byte[] buffer = new byte[12 + data.Length];
			WriteBigEndian(buffer, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++)
			{
				buffer[4 + i] = (byte)type[i];
			}
			Array.Copy(data, 0, buffer, 8, data.Length);
			WriteBigEndian(buffer, 8 + data.Length, Crc(buffer, 4, 4 + data.Length));
			png.Write(buffer, 0, buffer.Length);
		}

		static uint Crc(byte[] buffer, int offset, int count)
		{
			uint crc = 0xFFFFFFFF;
			for (int i = offset; i < offset + count; i++)
			{
				crc ^= buffer[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			return crc ^ 0xFFFFFFFF;
		}
	}
}
