/*
 * Carries three optional strings, urlStorage, urlAuth and token, under field IDs 1 to 3, and
 * converts them to and from a Thrift protocol stream. Each property setter records presence in
 * __isset. Read assigns through those setters, so after a read the flags show which fields
 * arrived. Write emits a field only when its flag is set and its value is non-null, in ID order,
 * then a Stop marker. A field with the wrong wire type or an unknown ID is skipped rather than
 * rejected.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class RspToken : Thrift.Protocol.TBase
	{
		private string _urlStorage;
		private string _urlAuth;
		private string _token;
		/// <summary>
		/// The setters raise these flags even when the assigned value is null, which is why Write
		/// also checks for null separately.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				urlStorage;
			public bool
				urlAuth;
			public bool
				token;
		}
		
		public RspToken() {
		}
		
		public string UrlStorage
		{
			get
			{
				return _urlStorage;
			}
			set
			{
				this.__isset.urlStorage = true;
				this._urlStorage = value;
			}
		}
		
		public string UrlAuth
		{
			get
			{
				return _urlAuth;
			}
			set
			{
				this.__isset.urlAuth = true;
				this._urlAuth = value;
			}
		}
		
		public string Token
		{
			get
			{
				return _token;
			}
			set
			{
				this.__isset.token = true;
				this._token = value;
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
				// Dispatch uses the numeric ID only; Read never looks at the field names that
				// Write sets.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							UrlStorage = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							UrlAuth = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							Token = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspToken");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An empty string is non-null, so it is still written.
			if (UrlStorage != null && __isset.urlStorage) {
				field.Name = "urlStorage";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(UrlStorage);
				oprot.WriteFieldEnd();
			}
			if (UrlAuth != null && __isset.urlAuth) {
				field.Name = "urlAuth";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(UrlAuth);
				oprot.WriteFieldEnd();
			}
			if (Token != null && __isset.token) {
				field.Name = "token";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Token);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
