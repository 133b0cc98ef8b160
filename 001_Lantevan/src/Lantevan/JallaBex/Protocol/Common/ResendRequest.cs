/*
 * Encodes a resend request of four fields: a 32-bit user id, a 64-bit time value, a topic string
 * and a ResendType code. The setters flag presence, and Read maps ids 1 to 4 onto the properties
 * through those setters and skips anything else. Write sends each flagged field in id order; the
 * topic must also be non-null.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class ResendRequest : Thrift.Protocol.TBase
	{
		private int _userID;
		private long _sinceTime;
		private string _topic;
		private ResendType _type;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userID;
			public bool
				sinceTime;
			public bool
				topic;
			public bool
				type;
		}
		
		public ResendRequest() {
		}
		
		public int userID
		{
			get
			{
				return _userID;
			}
			set
			{
				this.__isset.userID = true;
				this._userID = value;
			}
		}
		
		public long sinceTime
		{
			get
			{
				return _sinceTime;
			}
			set
			{
				this.__isset.sinceTime = true;
				this._sinceTime = value;
			}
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
		
		public ResendType type
		{
			get
			{
				return _type;
			}
			set
			{
				this.__isset.type = true;
				this._type = value;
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
							userID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// The wire type must be I64 exactly. An I32 field 2 is skipped, and
						// sinceTime keeps its earlier value.
						if (field.Type == Thrift.Protocol.TType.I64) {
							sinceTime = iprot.ReadI64();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							topic = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// The enum is cast from the raw int without validation, and Write
							// casts it back, so an unrecognized code round-trips unchanged.
							type = (ResendType)iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResendRequest");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Numeric fields depend only on their flags, so a userID of 0 is sent when assigned
			// but omitted when never set. A reader using this class sees 0 in both cases and must
			// check __isset.userID to tell them apart.
			if (__isset.userID) {
				field.Name = "userID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(userID);
				oprot.WriteFieldEnd();
			}
			if (__isset.sinceTime) {
				field.Name = "sinceTime";
				field.Type = Thrift.Protocol.TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(sinceTime);
				oprot.WriteFieldEnd();
			}
			// A topic set to null is flagged yet skipped here. For example, with all four fields
			// assigned and topic null, the output holds fields 1, 2 and 4.
			if (topic != null && __isset.topic) {
				field.Name = "topic";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(topic);
				oprot.WriteFieldEnd();
			}
			if (__isset.type) {
				field.Name = "type";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)type);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
