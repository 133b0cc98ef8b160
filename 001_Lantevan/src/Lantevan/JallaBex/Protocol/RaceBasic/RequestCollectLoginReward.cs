/*
 * Serializes eight optional fields with ids 1 to 8: Day, Gold and Cash (I32); LastDay (bool);
 * CarGuid (string); and CarID, ModelId and Color (I32). Each property setter raises its own Isset
 * flag. Write checks the flags in id order, and CarGuid must also be non-null. Read loops over
 * field headers until Stop, dispatching by id and wire type and skipping the rest. No field is
 * required, so an instance with nothing assigned serializes to an empty field list.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RequestCollectLoginReward : Thrift.Protocol.TBase
	{
		private int _day;
		private int _gold;
		private int _cash;
		private bool _lastDay;
		private string _carGuid;
		private int _carID;
		private int _modelId;
		private int _color;
		/// <summary>
		/// There is one flag per property, raised by the setters and by Read and never cleared.
		/// Reading a second message into the same instance keeps the values and flags of any fields
		/// that message leaves out.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				day;
			public bool
				gold;
			public bool
				cash;
			public bool
				lastDay;
			public bool
				carGuid;
			public bool
				carID;
			public bool
				modelId;
			public bool
				color;
		}
		
		public RequestCollectLoginReward() {
		}
		
		public int Day
		{
			get
			{
				return _day;
			}
			set
			{
				this.__isset.day = true;
				this._day = value;
			}
		}
		
		public int Gold
		{
			get
			{
				return _gold;
			}
			set
			{
				this.__isset.gold = true;
				this._gold = value;
			}
		}
		
		public int Cash
		{
			get
			{
				return _cash;
			}
			set
			{
				this.__isset.cash = true;
				this._cash = value;
			}
		}
		
		public bool LastDay
		{
			get
			{
				return _lastDay;
			}
			set
			{
				this.__isset.lastDay = true;
				this._lastDay = value;
			}
		}
		
		public string CarGuid
		{
			get
			{
				return _carGuid;
			}
			set
			{
				this.__isset.carGuid = true;
				this._carGuid = value;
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
		
		public int ModelId
		{
			get
			{
				return _modelId;
			}
			set
			{
				this.__isset.modelId = true;
				this._modelId = value;
			}
		}
		
		public int Color
		{
			get
			{
				return _color;
			}
			set
			{
				this.__isset.color = true;
				this._color = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// Each header gives the field's type and id. ReadFieldEnd after every branch keeps
				// the protocol in step, and only a Stop header exits the loop.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Day = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Gold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Cash = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// A field 4 that is not typed Bool is skipped, leaving LastDay and its
							// flag unchanged.
							LastDay = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.String) {
							// CarGuid is taken only from a String-typed field 5; any other type is
							// skipped.
							CarGuid = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ModelId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Color = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Ids outside 1 to 8, such as 9, and any field with an unexpected type are
					// consumed whole by Skip, so the next header is read from the right position.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestCollectLoginReward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField is reused across all eight branches. Each branch resets Name, Type and ID
			// before WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.day) {
				field.Name = "day";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Day);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Gold);
				oprot.WriteFieldEnd();
			}
			if (__isset.cash) {
				field.Name = "cash";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Cash);
				oprot.WriteFieldEnd();
			}
			// LastDay is sent whenever its flag is raised, including when its value is false.
			if (__isset.lastDay) {
				field.Name = "lastDay";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(LastDay);
				oprot.WriteFieldEnd();
			}
			// Assigning null to CarGuid raises its flag, but this check leaves field 5 out, so the
			// receiver sees CarGuid as null and unflagged.
			if (CarGuid != null && __isset.carGuid) {
				field.Name = "carGuid";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarGuid);
				oprot.WriteFieldEnd();
			}
			if (__isset.carID) {
				field.Name = "carID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.modelId) {
				field.Name = "modelId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ModelId);
				oprot.WriteFieldEnd();
			}
			if (__isset.color) {
				field.Name = "color";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Color);
				oprot.WriteFieldEnd();
			}
			// The stop marker must come before the struct end. The reader's loop stops only on a
			// Stop header, and fields after it would never be read.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
