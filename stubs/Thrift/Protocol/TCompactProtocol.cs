// Stand-in for Apache Thrift's TCompactProtocol: zigzag varints, field-id deltas, bools folded into field headers.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using Thrift.Transport;

namespace Thrift.Protocol
{
	public class TCompactProtocol : TProtocol
	{
		// Compact type nibbles.
		private const byte STOP = 0x00;
		private const byte BOOLEAN_TRUE = 0x01;
		private const byte BOOLEAN_FALSE = 0x02;
		private const byte BYTE = 0x03;
		private const byte I16 = 0x04;
		private const byte I32 = 0x05;
		private const byte I64 = 0x06;
		private const byte DOUBLE = 0x07;
		private const byte BINARY = 0x08;
		private const byte LIST = 0x09;
		private const byte SET = 0x0A;
		private const byte MAP = 0x0B;
		private const byte STRUCT = 0x0C;

		private Stack<short> lastFieldStack = new Stack<short>();
		private short lastFieldId;
		// A bool field's header waits for its value, which picks the header's type nibble.
		private bool boolFieldPending;
		private TField boolField;
		// A bool read from a field header, handed out by the next ReadBool.
		private bool? boolValue;
		private byte[] buffer = new byte[10];

		public TCompactProtocol(TTransport trans) : base(trans)
		{
		}

		private static byte GetCompactType(TType type)
		{
			switch (type)
			{
				case TType.Stop: return STOP;
				case TType.Bool: return BOOLEAN_TRUE;
				case TType.Byte: return BYTE;
				case TType.I16: return I16;
				case TType.I32: return I32;
				case TType.I64: return I64;
				case TType.Double: return DOUBLE;
				case TType.String: return BINARY;
				case TType.List: return LIST;
				case TType.Set: return SET;
				case TType.Map: return MAP;
				case TType.Struct: return STRUCT;
				default: throw new InvalidDataException("Unsupported type " + (int)type);
			}
		}

		private static TType GetTType(byte type)
		{
			switch (type & 0x0F)
			{
				case STOP: return TType.Stop;
				case BOOLEAN_TRUE:
				case BOOLEAN_FALSE: return TType.Bool;
				case BYTE: return TType.Byte;
				case I16: return TType.I16;
				case I32: return TType.I32;
				case I64: return TType.I64;
				case DOUBLE: return TType.Double;
				case BINARY: return TType.String;
				case LIST: return TType.List;
				case SET: return TType.Set;
				case MAP: return TType.Map;
				case STRUCT: return TType.Struct;
				// Thrift reports an unknown compact type as a TProtocolException; this stub throws
				// InvalidDataException, here and for oversized lengths.
				default: throw new InvalidDataException("Unknown compact type " + (type & 0x0F));
			}
		}

		public override void WriteStructBegin(TStruct struc)
		{
			lastFieldStack.Push(lastFieldId);
			lastFieldId = 0;
		}

		public override void WriteStructEnd()
		{
			lastFieldId = lastFieldStack.Pop();
		}

		public override void WriteFieldBegin(TField field)
		{
			if (field.Type == TType.Bool)
			{
				boolField = field;
				boolFieldPending = true;
			}
			else
			{
				WriteFieldHeader(field, GetCompactType(field.Type));
			}
		}

		/// <summary>
		/// A field id 1..15 above the last one goes in the high nibble; otherwise the id follows as a zigzag varint.
		/// </summary>
		private void WriteFieldHeader(TField field, byte compactType)
		{
			if (field.ID > lastFieldId && field.ID - lastFieldId <= 15)
			{
				WriteByteDirect((byte)((field.ID - lastFieldId) << 4 | compactType));
			}
			else
			{
				WriteByteDirect(compactType);
				WriteI16(field.ID);
			}
			lastFieldId = field.ID;
		}

		public override void WriteFieldEnd()
		{
		}

		public override void WriteFieldStop()
		{
			WriteByteDirect(STOP);
		}

		public override void WriteMapBegin(TMap map)
		{
			if (map.Count == 0)
			{
				WriteByteDirect(0);
			}
			else
			{
				WriteVarint((uint)map.Count);
				WriteByteDirect((byte)(GetCompactType(map.KeyType) << 4 | GetCompactType(map.ValueType)));
			}
		}

		public override void WriteMapEnd()
		{
		}

		public override void WriteListBegin(TList list)
		{
			WriteCollectionBegin(list.ElementType, list.Count);
		}

		public override void WriteListEnd()
		{
		}

		public override void WriteSetBegin(TSet set)
		{
			WriteCollectionBegin(set.ElementType, set.Count);
		}

		public override void WriteSetEnd()
		{
		}

		/// <summary>
		/// Up to 14 elements: count in the high nibble; more: 0xF there and the count as a varint.
		/// </summary>
		private void WriteCollectionBegin(TType elementType, int count)
		{
			if (count <= 14)
			{
				WriteByteDirect((byte)(count << 4 | GetCompactType(elementType)));
			}
			else
			{
				WriteByteDirect((byte)(0xF0 | GetCompactType(elementType)));
				WriteVarint((uint)count);
			}
		}

		public override void WriteBool(bool b)
		{
			if (boolFieldPending)
			{
				boolFieldPending = false;
				WriteFieldHeader(boolField, b ? BOOLEAN_TRUE : BOOLEAN_FALSE);
			}
			else
			{
				WriteByteDirect(b ? BOOLEAN_TRUE : BOOLEAN_FALSE);
			}
		}

		public override void WriteByte(byte b)
		{
			WriteByteDirect(b);
		}

		public override void WriteI16(short i16)
		{
			WriteVarint((uint)((i16 << 1) ^ (i16 >> 31)));
		}

		public override void WriteI32(int i32)
		{
			WriteVarint((uint)((i32 << 1) ^ (i32 >> 31)));
		}

		public override void WriteI64(long i64)
		{
			WriteVarint((ulong)((i64 << 1) ^ (i64 >> 63)));
		}

		public override void WriteDouble(double d)
		{
			BinaryPrimitives.WriteInt64LittleEndian(buffer, BitConverter.DoubleToInt64Bits(d));
			trans.Write(buffer, 0, 8);
		}

		public override void WriteBinary(byte[] b)
		{
			WriteVarint((uint)b.Length);
			trans.Write(b, 0, b.Length);
		}

		private void WriteByteDirect(byte b)
		{
			buffer[0] = b;
			trans.Write(buffer, 0, 1);
		}

		private void WriteVarint(ulong n)
		{
			int idx = 0;
			while ((n & ~0x7FUL) != 0)
			{
				buffer[idx++] = (byte)((n & 0x7F) | 0x80);
				n >>= 7;
			}
			buffer[idx++] = (byte)n;
			trans.Write(buffer, 0, idx);
		}

		public override TStruct ReadStructBegin()
		{
			lastFieldStack.Push(lastFieldId);
			lastFieldId = 0;
			return new TStruct();
		}

		public override void ReadStructEnd()
		{
			lastFieldId = lastFieldStack.Pop();
		}

		public override TField ReadFieldBegin()
		{
			byte header = ReadByte();
			TField field = new TField();
			if ((header & 0x0F) == STOP)
			{
				field.Type = TType.Stop;
				return field;
			}
			int delta = (header & 0xF0) >> 4;
			field.ID = delta == 0 ? ReadI16() : (short)(lastFieldId + delta);
			field.Type = GetTType(header);
			if (field.Type == TType.Bool)
			{
				boolValue = (header & 0x0F) == BOOLEAN_TRUE;
			}
			lastFieldId = field.ID;
			return field;
		}

		public override void ReadFieldEnd()
		{
		}

		public override TMap ReadMapBegin()
		{
			int count = ReadSize();
			byte types = count == 0 ? (byte)0 : ReadByte();
			return new TMap(GetTType((byte)(types >> 4)), GetTType(types), count);
		}

		public override void ReadMapEnd()
		{
		}

		public override TList ReadListBegin()
		{
			byte header = ReadByte();
			int count = (header >> 4) & 0x0F;
			if (count == 15)
			{
				count = ReadSize();
			}
			return new TList(GetTType(header), count);
		}

		public override void ReadListEnd()
		{
		}

		public override TSet ReadSetBegin()
		{
			TList list = ReadListBegin();
			return new TSet(list.ElementType, list.Count);
		}

		public override void ReadSetEnd()
		{
		}

		public override bool ReadBool()
		{
			if (boolValue.HasValue)
			{
				bool value = boolValue.Value;
				boolValue = null;
				return value;
			}
			return ReadByte() == BOOLEAN_TRUE;
		}

		public override byte ReadByte()
		{
			trans.ReadAll(buffer, 0, 1);
			return buffer[0];
		}

		public override short ReadI16()
		{
			return (short)ReadI32();
		}

		public override int ReadI32()
		{
			uint n = (uint)ReadVarint();
			return (int)(n >> 1) ^ -(int)(n & 1);
		}

		public override long ReadI64()
		{
			ulong n = ReadVarint();
			return (long)(n >> 1) ^ -(long)(n & 1);
		}

		public override double ReadDouble()
		{
			trans.ReadAll(buffer, 0, 8);
			return BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(buffer));
		}

		public override byte[] ReadBinary()
		{
			byte[] b = new byte[ReadSize()];
			trans.ReadAll(b, 0, b.Length);
			return b;
		}

		private int ReadSize()
		{
			ulong size = ReadVarint();
			if (size > int.MaxValue)
			{
				throw new InvalidDataException("Length too large: " + size);
			}
			return (int)size;
		}

		private ulong ReadVarint()
		{
			ulong result = 0;
			for (int shift = 0; shift < 70; shift += 7)
			{
				byte b = ReadByte();
				result |= (ulong)(b & 0x7F) << shift;
				if ((b & 0x80) == 0)
				{
					return result;
				}
			}
			throw new InvalidDataException("Varint too long");
		}
	}
}
