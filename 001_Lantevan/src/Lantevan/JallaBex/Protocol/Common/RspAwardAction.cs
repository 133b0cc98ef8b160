/*
 * Holds three 32-bit counts and converts them to and from a Thrift protocol stream. Each property
 * setter marks its flag in __isset. Read fills the properties through those setters. Write emits
 * only the fields whose flag is set, tagged with IDs 1 to 3 in that order. Fields with an unknown
 * ID or a mismatched wire type are skipped on read, so extra or retyped fields do not stop
 * decoding.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class RspAwardAction : Thrift.Protocol.TBase
	{
		private int _diamondNum;
		private int _libertyStatueNum;
		private int _gold;
		/// <summary>
		/// Per-field presence flags. A field never assigned is left out of Write even if its value
		/// is nonzero, while a field explicitly set to 0 is still written.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				diamondNum;
			public bool
				libertyStatueNum;
			public bool
				gold;
		}
		
		public RspAwardAction() {
		}
		
		public int diamondNum
		{
			get
			{
				return _diamondNum;
			}
			set
			{
				this.__isset.diamondNum = true;
				this._diamondNum = value;
			}
		}
		
		public int libertyStatueNum
		{
			get
			{
				return _libertyStatueNum;
			}
			set
			{
				this.__isset.libertyStatueNum = true;
				this._libertyStatueNum = value;
			}
		}
		
		public int gold
		{
			get
			{
				return _gold;
			}
			set
			{
				this.__isset.gold = true;
				this._gold = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			// Loops until the Stop marker. Fields may arrive in any order, and a repeated ID
			// overwrites the earlier value.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							diamondNum = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							libertyStatueNum = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspAwardAction");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The value is an int and cannot be null, so presence alone decides whether it is
			// written.
			if (__isset.diamondNum) {
				field.Name = "diamondNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(diamondNum);
				oprot.WriteFieldEnd();
			}
			if (__isset.libertyStatueNum) {
				field.Name = "libertyStatueNum";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(libertyStatueNum);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(gold);
				oprot.WriteFieldEnd();
			}
			// The Stop marker is what lets Read leave its loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
