/*
 * Carries two optional strings, IDs 1 and 2, through a Thrift protocol, and is nested as field 2
 * of LogonResponse. The setters flag presence and Read fills the fields through them. Write skips
 * any string that is unflagged or null.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon
{
	[Serializable]
	public class BindDetail : Thrift.Protocol.TBase
	{
		private string _fbCode;
		private string _googlePlusCode;
		/// <summary>
		/// The flags start false. A flag set by assigning null does not make Write emit the field,
		/// because Write also checks the value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				fbCode;
			public bool
				googlePlusCode;
		}
		
		public BindDetail() {
		}
		
		public string fbCode
		{
			get
			{
				return _fbCode;
			}
			set
			{
				this.__isset.fbCode = true;
				this._fbCode = value;
			}
		}
		
		public string googlePlusCode
		{
			get
			{
				return _googlePlusCode;
			}
			set
			{
				this.__isset.googlePlusCode = true;
				this._googlePlusCode = value;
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
						// A field 1 that arrives with another wire type is skipped, so on a fresh
						// instance fbCode stays null and unflagged.
						if (field.Type == Thrift.Protocol.TType.String) {
							fbCode = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							googlePlusCode = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BindDetail");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Example: with only googlePlusCode assigned, Write emits just field 2 and the stop
			// marker. A reader then gets fbCode null with its flag false.
			if (fbCode != null && __isset.fbCode) {
				field.Name = "fbCode";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(fbCode);
				oprot.WriteFieldEnd();
			}
			if (googlePlusCode != null && __isset.googlePlusCode) {
				field.Name = "googlePlusCode";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(googlePlusCode);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
