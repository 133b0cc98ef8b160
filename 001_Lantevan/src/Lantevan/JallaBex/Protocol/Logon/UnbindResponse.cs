/*
 * Serializes a Thrift struct with no fields. Write outputs a struct frame holding only the stop
 * marker. Read skips every field it finds until that marker, so any payload sent under this struct
 * is discarded.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon
{
	[Serializable]
	public class UnbindResponse : Thrift.Protocol.TBase
	{
		
		public UnbindResponse() {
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
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnbindResponse");
			oprot.WriteStructBegin(struc);
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
