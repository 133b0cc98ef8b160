// Stand-in for Apache Thrift's TBinaryProtocol: type byte + big-endian i16 field ids, big-endian numbers, i32-length strings.
using System;
using System.Buffers.Binary;
using System.IO;
using Thrift.Transport;

namespace Thrift.Protocol
{
	public class TBinaryProtocol : TProtocol
	{
		private byte[] buffer = new byte[8];

		public TBinaryProtocol(TTransport trans) : base(trans)
		{
		}

		public override void WriteStructBegin(TStruct struc)
		{
		}

		public override void WriteStructEnd()
		{
		}

		public override void WriteFieldBegin(TField field)
		{
			WriteByte((byte)field.Type);
			WriteI16(field.ID);
		}

		public override void WriteFieldEnd()
		{
		}

		public override void WriteFieldStop()
		{
			WriteByte((byte)TType.Stop);
		}

		public override void WriteMapBegin(TMap map)
		{
			WriteByte((byte)map.KeyType);
			WriteByte((byte)map.ValueType);
			WriteI32(map.Count);
		}

		public override void WriteMapEnd()
		{
		}

		public override void WriteListBegin(TList list)
		{
			WriteByte((byte)list.ElementType);
			WriteI32(list.Count);
		}

		public override void WriteListEnd()
		{
		}

		public override void WriteSetBegin(TSet set)
		{
			WriteByte((byte)set.ElementType);
			WriteI32(set.Count);
		}

		public override void WriteSetEnd()
		{
		}

		public override void WriteBool(bool b)
		{
			WriteByte(b ? (byte)1 : (byte)0);
		}

		public override void WriteByte(byte b)
		{
			buffer[0] = b;
			trans.Write(buffer, 0, 1);
		}

		public override void WriteI16(short i16)
		{
			BinaryPrimitives.WriteInt16BigEndian(buffer, i16);
			trans.Write(buffer, 0, 2);
		}

		public override void WriteI32(int i32)
		{
			BinaryPrimitives.WriteInt32BigEndian(buffer, i32);
			trans.Write(buffer, 0, 4);
		}

		public override void WriteI64(long i64)
		{
			BinaryPrimitives.WriteInt64BigEndian(buffer, i64);
			trans.Write(buffer, 0, 8);
		}

		public override void WriteDouble(double d)
		{
			WriteI64(BitConverter.DoubleToInt64Bits(d));
		}

		public override void WriteBinary(byte[] b)
		{
			WriteI32(b.Length);
			trans.Write(b, 0, b.Length);
		}

		public override TStruct ReadStructBegin()
		{
			return new TStruct();
		}

		public override void ReadStructEnd()
		{
		}

		public override TField ReadFieldBegin()
		{
			TField field = new TField();
			field.Type = (TType)ReadByte();
			if (field.Type != TType.Stop)
			{
				field.ID = ReadI16();
			}
			return field;
		}

		public override void ReadFieldEnd()
		{
		}

		public override TMap ReadMapBegin()
		{
			TType keyType = (TType)ReadByte();
			TType valueType = (TType)ReadByte();
			return new TMap(keyType, valueType, ReadSize());
		}

		public override void ReadMapEnd()
		{
		}

		public override TList ReadListBegin()
		{
			TType elementType = (TType)ReadByte();
			return new TList(elementType, ReadSize());
		}

		public override void ReadListEnd()
		{
		}

		public override TSet ReadSetBegin()
		{
			TType elementType = (TType)ReadByte();
			return new TSet(elementType, ReadSize());
		}

		public override void ReadSetEnd()
		{
		}

		public override bool ReadBool()
		{
			return ReadByte() != 0;
		}

		public override byte ReadByte()
		{
			trans.ReadAll(buffer, 0, 1);
			return buffer[0];
		}

		public override short ReadI16()
		{
			trans.ReadAll(buffer, 0, 2);
			return BinaryPrimitives.ReadInt16BigEndian(buffer);
		}

		public override int ReadI32()
		{
			trans.ReadAll(buffer, 0, 4);
			return BinaryPrimitives.ReadInt32BigEndian(buffer);
		}

		public override long ReadI64()
		{
			trans.ReadAll(buffer, 0, 8);
			return BinaryPrimitives.ReadInt64BigEndian(buffer);
		}

		public override double ReadDouble()
		{
			return BitConverter.Int64BitsToDouble(ReadI64());
		}

		public override byte[] ReadBinary()
		{
			byte[] b = new byte[ReadSize()];
			trans.ReadAll(b, 0, b.Length);
			return b;
		}

		private int ReadSize()
		{
			int size = ReadI32();
			if (size < 0)
			{
				// Thrift reports a negative length as a TProtocolException; this stub throws
				// InvalidDataException instead.
				throw new InvalidDataException("Negative length: " + size);
			}
			return size;
		}
	}
}
