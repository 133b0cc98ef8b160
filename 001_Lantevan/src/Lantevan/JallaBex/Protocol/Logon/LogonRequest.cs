/*
 * Carries a single uuid string as Thrift field 1. The setter flags it, and Write sends it only
 * when it is flagged and non-null; otherwise the message is just an empty struct with a stop
 * marker.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon
{
	[Serializable]
	public class LogonRequest : Thrift.Protocol.TBase
	{
		private string _uuid;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				uuid;
		}
		
		public LogonRequest() {
		}
		
		public string uuid
		{
			get
			{
				return _uuid;
			}
			set
			{
				this.__isset.uuid = true;
				this._uuid = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// Read stops at the stop marker and skips anything other than a string under ID 1.
				// uuid is not reset beforehand, so a reused instance keeps its old value when the
				// field is absent.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							uuid = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LogonRequest");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (uuid != null && __isset.uuid) {
				field.Name = "uuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(uuid);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
