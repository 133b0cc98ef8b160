/*
 * Holds three 32-bit amounts, cash, gold and glory, under field IDs 1 to 3, and converts them to
 * and from a Thrift protocol stream. Each setter marks its flag in __isset, and Read assigns
 * through the setters. Write sends only the flagged fields, in ID order, then a Stop marker.
 * Unknown IDs and wrongly typed fields are skipped, so Read consumes the whole struct even when it
 * cannot use parts of it.
 */
using System;

namespace Lantevan.Jallabex.Protocol.GameData
{
	[Serializable]
	public class Award : Thrift.Protocol.TBase
	{
		private int _cash;
		private int _gold;
		private int _glory;
		/// <summary>
		/// The presence flags distinguish a 0 that was sent from a value never set; Write depends
		/// on the flags, not on the values.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				cash;
			public bool
				gold;
			public bool
				glory;
		}
		
		public Award() {
		}
		
		public int Cash
		{
			get
			{
				return _cash;
			}
			set
			{
				this.__isset.cash = true;
				this._cash = value;
			}
		}
		
		public int Gold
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
		
		public int Glory
		{
			get
			{
				return _glory;
			}
			set
			{
				this.__isset.glory = true;
				this._glory = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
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
							Cash = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Glory = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Called after every field, whether handled or skipped, so the protocol stays
				// aligned for the next field header.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Award");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// For example, setting only Gold = 5 writes just field 2 with value 5; cash and glory
			// are absent on the wire.
			if (__isset.cash) {
				field.Name = "cash";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Cash);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.glory) {
				field.Name = "glory";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Glory);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
