/*
 * Carries two optional strings, sign and signedData, under field IDs 1 and 2, and converts them to
 * and from a Thrift protocol stream. The setters flag presence in __isset, and Read assigns
 * through them. Write sends each field only when it is flagged and non-null, then a Stop marker.
 * Unknown IDs, and fields whose wire type is not String, are skipped on read.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class VerifyPara : Thrift.Protocol.TBase
	{
		private string _sign;
		private string _signedData;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				sign;
			public bool
				signedData;
		}
		
		public VerifyPara() {
		}
		
		public string sign
		{
			get
			{
				return _sign;
			}
			set
			{
				this.__isset.sign = true;
				this._sign = value;
			}
		}
		
		public string signedData
		{
			get
			{
				return _signedData;
			}
			set
			{
				this.__isset.signedData = true;
				this._signedData = value;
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
				// A field absent from the stream keeps its earlier value and flag, because Read
				// never clears state. Reusing an instance therefore carries over old values.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							sign = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							signedData = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VerifyPara");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An explicitly assigned null still passes the flag check, so the null test is what
			// decides.
			if (sign != null && __isset.sign) {
				field.Name = "sign";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(sign);
				oprot.WriteFieldEnd();
			}
			if (signedData != null && __isset.signedData) {
				field.Name = "signedData";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(signedData);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
