/*
 * Carries a car UUID string, a watched-ad flag and an integer car ID as optional Thrift fields 1
 * to 3. Every setter raises its __isset flag. Read loops over incoming fields until Stop and
 * assigns through the setters. Write emits only flagged fields in ID order and drops CarUUID when
 * it is null.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestPickupCar : Thrift.Protocol.TBase
	{
		private string _carUUID;
		private bool _watchedAD;
		private int _carID;
		/// <summary>
		/// Per-field presence flags. No member lowers them, so an instance reused for a second Read
		/// keeps fields from the first.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carUUID;
			public bool
				watchedAD;
			public bool
				carID;
		}
		
		public RequestPickupCar() {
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
		
		public bool WatchedAD
		{
			get
			{
				return _watchedAD;
			}
			set
			{
				this.__isset.watchedAD = true;
				this._watchedAD = value;
			}
		}
		
		public int CarID
		{
			get
			{
				return _carID;
			}
			set
			{
				this.__isset.carID = true;
				this._carID = value;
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
							CarUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							WatchedAD = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped whole, so a sender with more fields can still
					// be read.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestPickupCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A flagged but null CarUUID is omitted, so the reader sees field 1 as absent.
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			if (__isset.watchedAD) {
				field.Name = "watchedAD";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(WatchedAD);
				oprot.WriteFieldEnd();
			}
			// A CarID of 0 is sent when its flag is up, because presence rests on the flag and not
			// on the value.
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarID);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
