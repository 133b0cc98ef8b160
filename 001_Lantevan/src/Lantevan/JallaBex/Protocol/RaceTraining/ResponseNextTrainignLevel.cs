using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class ResponseNextTrainignLevel : Thrift.Protocol.TBase
	{
		
		public ResponseNextTrainignLevel() {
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseNextTrainignLevel");
			oprot.WriteStructBegin(struc);
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
