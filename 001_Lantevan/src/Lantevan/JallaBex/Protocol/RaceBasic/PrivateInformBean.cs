/*
 * Represents a record with an integer id (field 1) and a string message (field 2) as a Thrift
 * struct, and serves as the value type of PrivateInform's map. Setters record presence in __isset,
 * and Read assigns through those setters. Write emits each field only when its flag is set, and
 * message must also be non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class PrivateInformBean : Thrift.Protocol.TBase
	{
		private int _id;
		private string _message;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				id;
			public bool
				message;
		}
		
		public PrivateInformBean() {
		}
		
		public int id
		{
			get
			{
				return _id;
			}
			set
			{
				this.__isset.id = true;
				this._id = value;
			}
		}
		
		public string message
		{
			get
			{
				return _message;
			}
			set
			{
				this.__isset.message = true;
				this._message = value;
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
						// Each field is checked against its expected wire type; a mismatch is
						// skipped so the stream stays aligned, and the property keeps its prior
						// value.
						if (field.Type == Thrift.Protocol.TType.I32) {
							id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							message = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PrivateInformBean");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.id) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(id);
				oprot.WriteFieldEnd();
			}
			// If message was assigned null, its flag is true but the field is omitted, so a reader
			// sees message as never set.
			if (message != null && __isset.message) {
				field.Name = "message";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(message);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
