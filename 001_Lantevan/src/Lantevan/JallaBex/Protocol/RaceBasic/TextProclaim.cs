/*
 * Holds two strings, url and longMessage, and moves them through a Thrift protocol as a struct
 * with field IDs 1 and 2. Setters mark __isset, and Read assigns through those setters. Write
 * sends a string only when it is both flagged and non-null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class TextProclaim : Thrift.Protocol.TBase
	{
		private string _url;
		private string _longMessage;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				url;
			public bool
				longMessage;
		}
		
		public TextProclaim() {
		}
		
		public string url
		{
			get
			{
				return _url;
			}
			set
			{
				this.__isset.url = true;
				this._url = value;
			}
		}
		
		public string longMessage
		{
			get
			{
				return _longMessage;
			}
			set
			{
				this.__isset.longMessage = true;
				this._longMessage = value;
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
						if (field.Type == Thrift.Protocol.TType.String) {
							// An empty string read here is stored and flagged like any other
							// value, and Write sends it back because it is not null.
							url = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							longMessage = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Any ID other than 1 or 2 is skipped whole.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TextProclaim");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Null with the flag set is treated as absent, so a receiver cannot tell a null url
			// from one that was never assigned.
			if (url != null && __isset.url) {
				field.Name = "url";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(url);
				oprot.WriteFieldEnd();
			}
			if (longMessage != null && __isset.longMessage) {
				field.Name = "longMessage";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(longMessage);
				oprot.WriteFieldEnd();
			}
			// The Stop marker ends the struct even when neither string was written.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
