/*
 * Wraps one integer, iapId, as Thrift field 1 of a struct named PayDiscountProclaim. The property
 * setter raises __isset.iapId, and Write sends field 1 only when that flag is set. A fresh object
 * therefore serializes as an empty struct, while one with iapId = 0 assigned still writes 0.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class PayDiscountProclaim : Thrift.Protocol.TBase
	{
		private int _iapId;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				iapId;
		}
		
		public PayDiscountProclaim() {
		}
		
		public int iapId
		{
			get
			{
				return _iapId;
			}
			set
			{
				this.__isset.iapId = true;
				this._iapId = value;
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
						// A field 1 of any type other than I32 is skipped, leaving iapId unset;
						// other field IDs fall to the default branch and are skipped as well, so
						// the loop always advances to the next field.
						if (field.Type == Thrift.Protocol.TType.I32) {
							iapId = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PayDiscountProclaim");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.iapId) {
				field.Name = "iapId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(iapId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
