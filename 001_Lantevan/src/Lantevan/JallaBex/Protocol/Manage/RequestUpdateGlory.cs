/*
 * Defines a message with no fields: Write emits the struct header, a stop marker and the struct
 * end, while Read skips every field until the stop.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Manage
{
	[Serializable]
	public class RequestUpdateGlory : Thrift.Protocol.TBase
	{
		
		public RequestUpdateGlory() {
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
						// Fields sent by a peer are consumed and lost here, so writing out an
						// instance that was read always yields an empty struct.
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUpdateGlory");
			oprot.WriteStructBegin(struc);
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
