/*
 * Moves a single topic string as Thrift field 1. The property setter records presence, Read goes
 * through that setter, and Write emits the field only when it is both flagged and non-null.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class RequestUnRegTopicMsg : Thrift.Protocol.TBase
	{
		private string _topic;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				topic;
		}
		
		public RequestUnRegTopicMsg() {
		}
		
		public string topic
		{
			get
			{
				return _topic;
			}
			set
			{
				this.__isset.topic = true;
				this._topic = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// The loop ends only at the stop marker. Every field other than a string with id 1
				// is skipped by its declared type.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							topic = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestUnRegTopicMsg");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An unset or null topic gives a struct that holds only the field stop.
			if (topic != null && __isset.topic) {
				field.Name = "topic";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(topic);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
