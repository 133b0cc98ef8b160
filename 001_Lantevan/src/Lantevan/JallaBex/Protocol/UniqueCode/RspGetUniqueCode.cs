/*
 * Defines a Thrift message with one optional string in field 1. Read stores it through the
 * property, which also marks it as set. Write emits it only when it is both set and non-null, then
 * writes the stop marker.
 */
using System;

namespace Lantevan.Jallabex.Protocol.UniqueCode
{
	[Serializable]
	public class RspGetUniqueCode : Thrift.Protocol.TBase
	{
		private string _uniqueCode;
		/// <summary>
		/// Records which fields were assigned, whether by Read or by a caller. A null assigned
		/// through the property still counts as set.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				uniqueCode;
		}
		
		public RspGetUniqueCode() {
		}
		
		public string uniqueCode
		{
			get
			{
				return _uniqueCode;
			}
			set
			{
				this.__isset.uniqueCode = true;
				this._uniqueCode = value;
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
						// A field 1 of any other type is skipped rather than read, so uniqueCode
						// stays unset.
						if (field.Type == Thrift.Protocol.TType.String) {
							uniqueCode = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspGetUniqueCode");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (uniqueCode != null && __isset.uniqueCode) {
				field.Name = "uniqueCode";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(uniqueCode);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
