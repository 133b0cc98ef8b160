using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestApproveFriend : Thrift.Protocol.TBase
	{
		public RequestApproveFriend() {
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestApproveFriend");
			oprot.WriteStructBegin(struc);
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
