/*
 * Holds eleven fields as a Thrift struct. Eight are 32-bit integers, one is a string, and one is a
 * bool. The other two are nested structs: a TrainingPerformance from the RaceTraining namespace,
 * and a RandomAIData. Each setter raises its flag in __isset. Read dispatches on field ID and
 * fills the properties through the setters; for a nested struct it builds a new instance and calls
 * that instance's Read. Write mirrors this in ascending ID order and emits only flagged fields.
 * The string and the two nested structs must also be non-null to be written.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRandom
{
	[Serializable]
	public class ReqSubmitRandomRace : Thrift.Protocol.TBase
	{
		private int _gameCarID;
		private string _carUUID;
		private int _gameAvatarID;
		/// <summary>
		/// For a bool the flag is what separates false-as-sent from never-set: both leave _isWin
		/// false, but only the first is written.
		/// </summary>
		private bool _isWin;
		private int _clutchMillisecond;
		private int _shiftGrade;
		private int _accelerateSpeed;
		private int _missAwardBaseCurve;
		/// <summary>
		/// This type lives in another namespace; only its Read and Write are called here, and it
		/// must end in its own stop marker for the loop below to stay aligned.
		/// </summary>
		private Lantevan.Jallabex.Protocol.RaceTraining.TrainingPerformance _performance;
		/// <summary>
		/// Shares the RandomAIData shape used by ReqInitRandomRace, travelling here as field 10.
		/// </summary>
		private RandomAIData _nextRandomAI;
		private int _nextGrade;
		/// <summary>
		/// Eleven flags, one per field, all false on construction and raised only by the setters or
		/// cleared directly by callers.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				gameCarID;
			public bool
				carUUID;
			public bool
				gameAvatarID;
			public bool
				isWin;
			public bool
				clutchMillisecond;
			public bool
				shiftGrade;
			public bool
				accelerateSpeed;
			public bool
				missAwardBaseCurve;
			public bool
				performance;
			public bool
				nextRandomAI;
			public bool
				nextGrade;
		}
		
		public ReqSubmitRandomRace() {
		}
		
		public int GameCarID
		{
			get
			{
				return _gameCarID;
			}
			set
			{
				this.__isset.gameCarID = true;
				this._gameCarID = value;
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
		
		public int GameAvatarID
		{
			get
			{
				return _gameAvatarID;
			}
			set
			{
				this.__isset.gameAvatarID = true;
				this._gameAvatarID = value;
			}
		}
		
		public bool IsWin
		{
			get
			{
				return _isWin;
			}
			set
			{
				this.__isset.isWin = true;
				this._isWin = value;
			}
		}
		
		public int ClutchMillisecond
		{
			get
			{
				return _clutchMillisecond;
			}
			set
			{
				this.__isset.clutchMillisecond = true;
				this._clutchMillisecond = value;
			}
		}
		
		public int ShiftGrade
		{
			get
			{
				return _shiftGrade;
			}
			set
			{
				this.__isset.shiftGrade = true;
				this._shiftGrade = value;
			}
		}
		
		public int AccelerateSpeed
		{
			get
			{
				return _accelerateSpeed;
			}
			set
			{
				this.__isset.accelerateSpeed = true;
				this._accelerateSpeed = value;
			}
		}
		
		public int MissAwardBaseCurve
		{
			get
			{
				return _missAwardBaseCurve;
			}
			set
			{
				this.__isset.missAwardBaseCurve = true;
				this._missAwardBaseCurve = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.RaceTraining.TrainingPerformance Performance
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
		
		public RandomAIData NextRandomAI
		{
			get
			{
				return _nextRandomAI;
			}
			set
			{
				this.__isset.nextRandomAI = true;
				this._nextRandomAI = value;
			}
		}
		
		public int NextGrade
		{
			get
			{
				return _nextGrade;
			}
			set
			{
				this.__isset.nextGrade = true;
				this._nextGrade = value;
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
				// IDs 1 through 11 follow declaration order; a matching ID with the wrong wire
				// type is skipped, leaving that property unchanged, and an unknown ID is skipped
				// entirely.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GameCarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							CarUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// GameAvatarID is read as a 32-bit integer here, whereas RandomNPC
							// carries its avatar identifier as a string.
							GameAvatarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// The bool case checks for TType.Bool specifically, so a sender
							// encoding this as a byte or integer would have it skipped and IsWin
							// left unflagged.
							IsWin = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ClutchMillisecond = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ShiftGrade = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							AccelerateSpeed = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MissAwardBaseCurve = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// Each occurrence creates a new TrainingPerformance and lets it
							// consume the nested struct through its stop marker before this loop
							// reads the next header.
							Performance = new Lantevan.Jallabex.Protocol.RaceTraining.TrainingPerformance();
							Performance.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// Same pattern as field 9: a new RandomAIData replaces any earlier one
							// and reads its own fields from the same protocol.
							NextRandomAI = new RandomAIData();
							NextRandomAI.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NextGrade = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqSubmitRandomRace");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Write order follows field IDs 1 to 11; a reader dispatching by ID does not depend on
			// that order, but it keeps output predictable for comparison.
			if (__isset.gameCarID) {
				field.Name = "gameCarID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GameCarID);
				oprot.WriteFieldEnd();
			}
			if (CarUUID != null && __isset.carUUID) {
				field.Name = "carUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(CarUUID);
				oprot.WriteFieldEnd();
			}
			if (__isset.gameAvatarID) {
				field.Name = "gameAvatarID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GameAvatarID);
				oprot.WriteFieldEnd();
			}
			// IsWin = false, once flagged, still produces field 4 with a false value, so the
			// receiver can tell a loss from an absent result.
			if (__isset.isWin) {
				field.Name = "isWin";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsWin);
				oprot.WriteFieldEnd();
			}
			if (__isset.clutchMillisecond) {
				field.Name = "clutchMillisecond";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ClutchMillisecond);
				oprot.WriteFieldEnd();
			}
			if (__isset.shiftGrade) {
				field.Name = "shiftGrade";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ShiftGrade);
				oprot.WriteFieldEnd();
			}
			if (__isset.accelerateSpeed) {
				field.Name = "accelerateSpeed";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(AccelerateSpeed);
				oprot.WriteFieldEnd();
			}
			if (__isset.missAwardBaseCurve) {
				field.Name = "missAwardBaseCurve";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(MissAwardBaseCurve);
				oprot.WriteFieldEnd();
			}
			// Both nested structs and CarUUID require non-null as well as the flag; setting
			// Performance = null raises the flag yet writes nothing for field 9.
			if (Performance != null && __isset.performance) {
				field.Name = "performance";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				Performance.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (NextRandomAI != null && __isset.nextRandomAI) {
				field.Name = "nextRandomAI";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				NextRandomAI.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.nextGrade) {
				field.Name = "nextGrade";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NextGrade);
				oprot.WriteFieldEnd();
			}
			// The stop marker closes this struct so a reader's loop ends here instead of reading
			// into the next message.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
