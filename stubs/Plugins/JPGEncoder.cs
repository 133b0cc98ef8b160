// Stand-in for the JPGEncoder script: encodes a Texture2D's pixels to baseline JPEG through JpegLibrary.
using System;
using System.Buffers;
using JpegLibrary;
using UnityEngine;

public class JPGEncoder
{
	byte[] mBytes;

	// The pixels are encoded at once, so isDone is true when the constructor returns.
	public JPGEncoder(Texture2D texture, float quality)
	{
		int q = Mathf.Clamp((int)quality, 1, 100);
		JpegEncoder encoder = new JpegEncoder();
		encoder.SetQuantizationTable(JpegStandardQuantizationTable.ScaleByQuality(JpegStandardQuantizationTable.GetLuminanceTable(JpegElementPrecision.Precision8Bit, 0), q));
		encoder.SetQuantizationTable(JpegStandardQuantizationTable.ScaleByQuality(JpegStandardQuantizationTable.GetChrominanceTable(JpegElementPrecision.Precision8Bit, 1), q));
		encoder.SetHuffmanTable(true, 0, JpegStandardHuffmanEncodingTable.GetLuminanceDCTable());
		encoder.SetHuffmanTable(false, 0, JpegStandardHuffmanEncodingTable.GetLuminanceACTable());
		encoder.SetHuffmanTable(true, 1, JpegStandardHuffmanEncodingTable.GetChrominanceDCTable());
		encoder.SetHuffmanTable(false, 1, JpegStandardHuffmanEncodingTable.GetChrominanceACTable());
		encoder.AddComponent(1, 0, 0, 0, 1, 1);
		encoder.AddComponent(2, 1, 1, 1, 1, 1);
		encoder.AddComponent(3, 1, 1, 1, 1, 1);
		encoder.SetInputReader(new PixelReader(texture));
		ArrayBufferWriter<byte> output = new ArrayBufferWriter<byte>();
		encoder.SetOutput(output);
		encoder.Encode();
		mBytes = output.WrittenSpan.ToArray();
	}

	public bool isDone
	{
		get { return mBytes != null; }
	}

	public byte[] GetBytes()
	{
		return mBytes;
	}

	// Gives the encoder 8x8 blocks of Y, Cb or Cr, top row first (a texture's rows run bottom up).
	class PixelReader : JpegBlockInputReader
	{
		readonly int mWidth;
		readonly int mHeight;
		readonly Color[] mPixels;

		public PixelReader(Texture2D texture)
		{
			mWidth = texture.width;
			mHeight = texture.height;
			mPixels = texture.GetPixels();
		}

		public override int Width
		{
			get { return mWidth; }
		}

		public override int Height
		{
			get { return mHeight; }
		}

		public override void ReadBlock(ref short blockRef, int componentIndex, int x, int y)
		{
			Span<short> block = System.Runtime.InteropServices.MemoryMarshal.CreateSpan(ref blockRef, 64);
			for (int row = 0; row < 8; row++)
			{
				int py = Math.Min(y + row, mHeight - 1);
				for (int column = 0; column < 8; column++)
				{
					int px = Math.Min(x + column, mWidth - 1);
					Color c = mPixels[(mHeight - 1 - py) * mWidth + px];
					float r = Mathf.Clamp01(c.r) * 255f;
					float g = Mathf.Clamp01(c.g) * 255f;
					float b = Mathf.Clamp01(c.b) * 255f;
					float value;
					if (componentIndex == 0)
					{
						value = 0.299f * r + 0.587f * g + 0.114f * b;
					}
					else if (componentIndex == 1)
					{
						value = 128f - 0.168736f * r - 0.331264f * g + 0.5f * b;
					}
					else
					{
						value = 128f + 0.5f * r - 0.418688f * g - 0.081312f * b;
					}
					block[row * 8 + column] = (short)Mathf.RoundToInt(value);
				}
			}
		}
	}
}
