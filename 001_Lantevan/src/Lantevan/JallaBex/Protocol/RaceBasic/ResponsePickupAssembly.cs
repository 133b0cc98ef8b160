/*
 * Carries two optional integers, gold and exp, as Thrift I32 fields 1 and 2. Each property setter
 * raises its __isset flag, so Write sends only what was assigned.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponsePickupAssembly : Thrift.Protocol.TBase
	{
		private int _gold;
		private int _exp;
		/// <summary>
		/// Zero and unassigned differ only through these flags. Exp = 0 produces a written field,
		/// while an untouched Exp produces none.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				gold;
			public bool
				exp;
		}
		
		public ResponsePickupAssembly() {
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
		
		public int Exp
		{
			get
			{
				return _exp;
			}
			set
			{
				this.__isset.exp = true;
				this._exp = value;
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
				// Skip consumes IDs other than 1 and 2, and also fields 1 or 2 that arrive with a
				// non-I32 type, so reading stays aligned with the next header.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Exp = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponsePickupAssembly");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The field object is reused, and Name, Type and ID are all reassigned before each
			// WriteFieldBegin.
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.exp) {
				field.Name = "exp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Exp);
				oprot.WriteFieldEnd();
			}
			// The stop marker must come before WriteStructEnd, because the reader ends its field
			// loop on it.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
