/*
 * Carries one ErrorCodes value under field ID 1 and converts it to and from a Thrift protocol
 * stream. The Code setter flags presence in __isset, and Read assigns through it. Write emits the
 * code as a 32-bit integer only when it is flagged, followed by a Stop marker.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Error
{
	[Serializable]
	public class ServerError : Thrift.Protocol.TBase
	{
		private ErrorCodes _code;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				code;
		}
		
		public ServerError() {
		}
		
		public ErrorCodes Code
		{
			get
			{
				return _code;
			}
			set
			{
				this.__isset.code = true;
				this._code = value;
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
							// The cast accepts any integer, including ones with no named
							// ErrorCodes member.
							Code = (ErrorCodes)iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServerError");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An unset code is left out rather than sent as the enum's default value.
			if (__isset.code) {
				field.Name = "code";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)Code);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
