/*
 * Carries one optional string, accountID, as Thrift field 1. The setter flags it, Read restores it
 * only when it arrives with the string wire type, and Write emits it only when it is flagged and
 * non-null.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon
{
	[Serializable]
	public class BindResponse : Thrift.Protocol.TBase
	{
		private string _accountID;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				accountID;
		}
		
		public BindResponse() {
		}
		
		public string accountID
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
						// Any other wire type under ID 1 is skipped, and on a fresh object the
						// field stays null and unflagged.
						if (field.Type == Thrift.Protocol.TType.String) {
							accountID = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BindResponse");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Here accountID is a string, whereas LogonResponse carries an accountID of type I32
			// under the same field ID.
			if (accountID != null && __isset.accountID) {
				field.Name = "accountID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(accountID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
