/*
 * Carries one string field, id 1, through a Thrift protocol. The setter flags it as present, Read
 * assigns it through that setter, and Write emits it only when it is flagged and non-null.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class ReqRegGcmCode : Thrift.Protocol.TBase
	{
		private string _gcmCode;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				gcmCode;
		}
		
		public ReqRegGcmCode() {
		}
		
		public string gcmCode
		{
			get
			{
				return _gcmCode;
			}
			set
			{
				this.__isset.gcmCode = true;
				this._gcmCode = value;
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
						// A field 1 with a non-string type is skipped, so gcmCode and its flag
						// stay unchanged.
						if (field.Type == Thrift.Protocol.TType.String) {
							gcmCode = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqRegGcmCode");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Setting gcmCode to null still sets the flag, which is why the null check is needed
			// here. Such an instance writes an empty struct.
			if (gcmCode != null && __isset.gcmCode) {
				field.Name = "gcmCode";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(gcmCode);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
