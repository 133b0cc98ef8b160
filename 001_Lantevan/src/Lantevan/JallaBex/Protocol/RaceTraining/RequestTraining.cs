/*
 * Carries one request of six optional fields: an operation code held as the TrainingOperator enum,
 * three 32-bit integers, a double and a nested TrainingPerformance struct. Property setters record
 * presence in __isset. Write emits each present field in ID order 1 to 6. Read decodes fields in
 * whatever order they arrive, keeping only those whose ID and wire type match. For example, an
 * object with only UserId = 7 and FuelCost = 0 set writes fields 2 and 5, then Stop.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class RequestTraining : Thrift.Protocol.TBase
	{
		private TrainingOperator _trainingOperator;
		private int _userId;
		private int _token;
		private double _time;
		private int _fuelCost;
		private TrainingPerformance _performance;
		/// <summary>
		/// These flags are the only record of whether a value-type field such as Time was given,
		/// since its default 0.0 can't be told apart from a sent 0.0.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				trainingOperator;
			public bool
				userId;
			public bool
				token;
			public bool
				time;
			public bool
				fuelCost;
			public bool
				performance;
		}
		
		public RequestTraining() {
		}
		
		public TrainingOperator TrainingOperator
		{
			get
			{
				return _trainingOperator;
			}
			set
			{
				this.__isset.trainingOperator = true;
				this._trainingOperator = value;
			}
		}
		
		public int UserId
		{
			get
			{
				return _userId;
			}
			set
			{
				this.__isset.userId = true;
				this._userId = value;
			}
		}
		
		public int Token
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
		
		public double Time
		{
			get
			{
				return _time;
			}
			set
			{
				this.__isset.time = true;
				this._time = value;
			}
		}
		
		public int FuelCost
		{
			get
			{
				return _fuelCost;
			}
			set
			{
				this.__isset.fuelCost = true;
				this._fuelCost = value;
			}
		}
		
		public TrainingPerformance Performance
		{
			get
			{
				return _performance;
			}
			set
			{
				this.__isset.performance = true;
				this._performance = value;
			}
		}

		/// <summary>
		/// Repeated IDs overwrite one another, so the last occurrence wins. For field 6, a new
		/// TrainingPerformance replaces the old one before it is read.
		/// </summary>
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
							// The raw int is cast to the enum without a range check, so a number
							// with no named member is stored as is.
							TrainingOperator = (TrainingOperator)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							UserId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Token = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Double) {
							Time = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							FuelCost = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// The nested object is created first, and then its own Read consumes
							// the struct's bytes up to that struct's Stop marker.
							Performance = new TrainingPerformance();
							Performance.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestTraining");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused for every field, with its name, type and ID
			// overwritten before each WriteFieldBegin.
			field = new Thrift.Protocol.TField();
			if (__isset.trainingOperator) {
				field.Name = "trainingOperator";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				// The enum travels as its underlying int, matching the I32 check in Read.
				oprot.WriteI32((int)TrainingOperator);
				oprot.WriteFieldEnd();
			}
			if (__isset.userId) {
				field.Name = "userId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(UserId);
				oprot.WriteFieldEnd();
			}
			if (__isset.token) {
				field.Name = "token";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Token);
				oprot.WriteFieldEnd();
			}
			if (__isset.time) {
				field.Name = "time";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(Time);
				oprot.WriteFieldEnd();
			}
			if (__isset.fuelCost) {
				field.Name = "fuelCost";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(FuelCost);
				oprot.WriteFieldEnd();
			}
			// Unlike the scalar fields, the struct field needs a non-null value as well as its
			// flag.
			if (Performance != null && __isset.performance) {
				field.Name = "performance";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				Performance.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
