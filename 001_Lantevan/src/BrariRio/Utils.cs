/*
 * Static helpers that make random ids from slices of a fresh Guid and format byte arrays as hex
 * text.
 */
using System;
using System.Text;
using BrariRio.Transport.TransportAPI;

namespace BrariRio
{
	public class Utils
	{
		public Utils ()
		{
		}

		public static ulong getULongUUID()
		{
			// The Guid gives 16 bytes. An offset from 0 to 7 lets ToUInt64 read 8 bytes, and the
			// last read ends at byte 14, so it stays in range.
			return BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), new Random().Next(0,8));
		}

		public static uint getLongUUID()
		{
			// This returns a 32-bit uint read as 4 bytes from a random offset between 0 and 7.
			return BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), new Random().Next(0, 8));
		}

		public static string getSimpleHex(byte[] b)
		{
			StringBuilder sb = new StringBuilder(b.Length * 2);
			foreach(byte bytes in b)
			{
                sb.AppendFormat(" {0:x2}", bytes);
			}
			return sb.ToString();
		}

		public static string getHex(byte[] b)
		{
			return getHex (b, 0, b.Length);
		}

		/// <summary>
		/// The output starts with a newline. Each row holds 16 bytes, starts with its offset as
		/// four uppercase hex digits, adds a gap after 8 bytes, and ends with the text column. For
		/// a length of 0 the result is just "\n".
		/// </summary>
		public static string getHex(byte[] b, int offset, int length)
		{
			byte[] temp = new byte[length];
			Array.Copy (b, offset, temp, 0, length);
			StringBuilder hex = new StringBuilder (length*2);
			StringBuilder text = new StringBuilder(temp.Length * 2);
			int count = 0;
			hex.Append ("\n");
			foreach(byte bytes in temp) {
				if(count%16==0){
                    hex.AppendFormat("[{0:X4}] ", count);
				}
				hex.AppendFormat(" {0:x2}", bytes);
				if (count % 16 == 0)
				{
					text.Append ("    ");
				}
				text.Append ((char)getPrintByte(bytes));
				count++;
				//16 hex to a row
				if(count%8==0){
					hex.AppendFormat(" ", new object[]{});
					text.Append (" ");
				}
				if(count%16==0){
					hex.Append (text);
					text = new StringBuilder ();
					hex.AppendFormat ("\n", new object[]{});
				}
				// The last row is padded with three spaces per missing byte so that the text lines
				// up. For 20 bytes, left is 4, so 12 pads are added.
				if(count==length){
					int left=count%16;
					//fill blank
					for (int i = (16-left); i>0 ; i--) {
						hex.Append ("   ");
					}
					hex.Append (" ");
					hex.Append (text);
					break;
				}
			}
			return hex.ToString();
		}

		private static byte getPrintByte(byte tChar)
		{
			if(readable(tChar))
			{
				return tChar;
			}
			else
			{
				//.
				return (byte)0x2E;
			}
		}

		private static bool readable(byte tChar)
		{
			// Only printable ASCII from 0x20 to 0x7E passes, and every other byte shows as '.'.
			if((tChar>0x1F)&&(tChar<0x7F))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
