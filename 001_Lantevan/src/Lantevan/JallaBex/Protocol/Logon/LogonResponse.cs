/*
 * Carries an integer accountID, a nested BindDetail and a message string as Thrift fields 1 to 3.
 * Read fills them through the flag-raising setters; for field 2 it builds a new BindDetail and
 * calls its Read. Write emits accountID whenever it is flagged, and emits loginInfo and msg only
 * when flagged and non-null. The nested struct is written through BindDetail.Write.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon
{
	[Serializable]
	public class LogonResponse : Thrift.Protocol.TBase
	{
		private int _accountID;
		private BindDetail _loginInfo;
		private string _msg;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				accountID;
			public bool
				loginInfo;
			public bool
				msg;
		}
		
		public LogonResponse() {
		}
		
		public int accountID
		{
			get
			{
				return _accountID;
			}
			set
			{
				this.__isset.accountID = true;
				this._accountID = value;
			}
		}
		
		public BindDetail loginInfo
		{
			get
			{
				return _loginInfo;
			}
			set
			{
				this.__isset.loginInfo = true;
				this._loginInfo = value;
			}
		}
		
		public string msg
		{
			get
			{
				return _msg;
			}
			set
			{
				this.__isset.msg = true;
				this._msg = value;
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
				// Unknown IDs are skipped whole, including nested structs, so streams carrying
				// extra fields still decode.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							accountID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A fresh BindDetail is created for every occurrence of field 2, so
							// any earlier loginInfo is replaced rather than merged.
							loginInfo = new BindDetail();
							loginInfo.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.String) {
							msg = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LogonResponse");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An accountID set to 0 is still sent, since only the flag is checked for this
			// value-type field.
			if (__isset.accountID) {
				field.Name = "accountID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(accountID);
				oprot.WriteFieldEnd();
			}
			if (loginInfo != null && __isset.loginInfo) {
				field.Name = "loginInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				// The nested struct writes its own begin, fields, stop marker and end between this
				// field's header and end.
				loginInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (msg != null && __isset.msg) {
				field.Name = "msg";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(msg);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
