using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class AssemblyDeliverInfo : Thrift.Protocol.TBase
	{
		private long _acceptTime;
		private long _totalTimeSpan;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				acceptTime;
			public bool
				totalTimeSpan;
		}
		
		public AssemblyDeliverInfo() {
		}
		
		public long AcceptTime
		{
			get
			{
				return _acceptTime;
			}
			set
			{
				this.__isset.acceptTime = true;
				this._acceptTime = value;
			}
		}
		
		public long TotalTimeSpan
		{
			get
			{
				return _totalTimeSpan;
			}
			set
			{
				this.__isset.totalTimeSpan = true;
				this._totalTimeSpan = value;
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
						if (field.Type == Thrift.Protocol.TType.I64) {
							AcceptTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I64) {
							TotalTimeSpan = iprot.ReadI64();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssemblyDeliverInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.acceptTime) {
				field.Name = "acceptTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(AcceptTime);
				oprot.WriteFieldEnd();
			}
			if (__isset.totalTimeSpan) {
				field.Name = "totalTimeSpan";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(TotalTimeSpan);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
