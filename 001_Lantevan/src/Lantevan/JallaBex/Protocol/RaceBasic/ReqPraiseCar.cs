/*
 * Holds two optional fields as a Thrift struct: UserID, an I32 with id 1, and CarUUID, a string
 * with id 2. Property setters raise the matching Isset flags. Write emits each flagged field in id
 * order. Read dispatches by field id and accepts a value only when its wire type matches;
 * otherwise it skips the value.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ReqPraiseCar : Thrift.Protocol.TBase
	{
		private int _userID;
		private string _carUUID;
		/// <summary>
		/// One flag per property, set by the property setters and by Read. The flag is what tells
		/// an assigned UserID of 0 apart from one never set.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userID;
			public bool
				carUUID;
		}
		
		public ReqPraiseCar() {
		}
		
		public int UserID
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
		
		public string CarUUID
		{
			get
			{
				return _carUUID;
			}
			set
			{
				this.__isset.carUUID = true;
				this._carUUID = value;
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
							UserID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// If field 2 arrives with another type, such as I32, it is skipped.
						// CarUUID then stays null, with its flag false.
						if (field.Type == Thrift.Protocol.TType.String) {
							CarUUID = iprot.ReadString();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqPraiseCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.userID) {
				field.Name = "userID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserID);
				oprot.WriteFieldEnd();
			}
			// Assigning null to CarUUID still raises its flag, but the null check keeps the field
			// off the wire, so the reader sees it as absent.
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
