/*
 * Packs a submitted result of eight fields for a Thrift protocol: a racing UUID string, a nested
 * CarReplayData, and six ints named glory, rank, hitEnemyTimes, beHitTimes, nitroTime and
 * maxNitroSpeed. Each setter marks its field in __isset. Write walks IDs 1 to 8 in order and emits
 * each flagged field, and additionally requires the string and the replay to be non-null. Read
 * maps IDs back to properties and skips mismatched types and unknown IDs.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class ReqSubmitRankResult : Thrift.Protocol.TBase
	{
		private string _racingUUID;
		private int _glory;
		private Lantevan.Jallabex.Protocol.Race.CarReplayData _replay;
		private int _rank;
		private int _hitEnemyTimes;
		private int _beHitTimes;
		private int _nitroTime;
		private int _maxNitroSpeed;
		/// <summary>
		/// Holds one presence flag per field. Only the property setters here raise them and nothing
		/// in this class clears them, so once a field is assigned it stays flagged for every later
		/// Write.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				racingUUID;
			public bool
				glory;
			public bool
				replay;
			public bool
				rank;
			public bool
				hitEnemyTimes;
			public bool
				beHitTimes;
			public bool
				nitroTime;
			public bool
				maxNitroSpeed;
		}
		
		public ReqSubmitRankResult() {
		}
		
		public string RacingUUID
		{
			get
			{
				return _racingUUID;
			}
			set
			{
				this.__isset.racingUUID = true;
				this._racingUUID = value;
			}
		}
		
		public int Glory
		{
			get
			{
				return _glory;
			}
			set
			{
				this.__isset.glory = true;
				this._glory = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.Race.CarReplayData Replay
		{
			get
			{
				return _replay;
			}
			set
			{
				this.__isset.replay = true;
				this._replay = value;
			}
		}
		
		public int Rank
		{
			get
			{
				return _rank;
			}
			set
			{
				this.__isset.rank = true;
				this._rank = value;
			}
		}
		
		public int HitEnemyTimes
		{
			get
			{
				return _hitEnemyTimes;
			}
			set
			{
				this.__isset.hitEnemyTimes = true;
				this._hitEnemyTimes = value;
			}
		}
		
		public int BeHitTimes
		{
			get
			{
				return _beHitTimes;
			}
			set
			{
				this.__isset.beHitTimes = true;
				this._beHitTimes = value;
			}
		}
		
		public int NitroTime
		{
			get
			{
				return _nitroTime;
			}
			set
			{
				this.__isset.nitroTime = true;
				this._nitroTime = value;
			}
		}
		
		public int MaxNitroSpeed
		{
			get
			{
				return _maxNitroSpeed;
			}
			set
			{
				this.__isset.maxNitroSpeed = true;
				this._maxNitroSpeed = value;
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
				// Dispatch is on field ID alone and Read never looks at the names Write attaches.
				// Matching a field therefore relies only on its ID and its wire type.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							RacingUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Glory = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A fresh CarReplayData is created and filled by its own Read. That
							// Read consumes the nested struct, so the loop resumes at the next
							// outer field.
							Replay = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
							Replay.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						// Ints 4 to 8 share one pattern: a matching I32 sets the property and its
						// flag. A mismatched type, such as field 4 sent as a string, is skipped,
						// and Rank keeps whatever it held before.
						if (field.Type == Thrift.Protocol.TType.I32) {
							Rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							HitEnemyTimes = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							BeHitTimes = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NitroTime = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							MaxNitroSpeed = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqSubmitRankResult");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (RacingUUID != null && __isset.racingUUID) {
				field.Name = "racingUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RacingUUID);
				oprot.WriteFieldEnd();
			}
			// The ints are emitted whenever flagged, including zero. Setting Glory = 0 writes
			// field 2 with value 0. Never setting it writes nothing, and a reader then sees 0 with
			// its flag false.
			if (__isset.glory) {
				field.Name = "glory";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Glory);
				oprot.WriteFieldEnd();
			}
			// Both checks must hold. A replay assigned null is flagged but skipped, so the output
			// lacks field 3 entirely.
			if (Replay != null && __isset.replay) {
				field.Name = "replay";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				Replay.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.rank) {
				field.Name = "rank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Rank);
				oprot.WriteFieldEnd();
			}
			if (__isset.hitEnemyTimes) {
				field.Name = "hitEnemyTimes";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(HitEnemyTimes);
				oprot.WriteFieldEnd();
			}
			if (__isset.beHitTimes) {
				field.Name = "beHitTimes";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(BeHitTimes);
				oprot.WriteFieldEnd();
			}
			if (__isset.nitroTime) {
				field.Name = "nitroTime";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NitroTime);
				oprot.WriteFieldEnd();
			}
			if (__isset.maxNitroSpeed) {
				field.Name = "maxNitroSpeed";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(MaxNitroSpeed);
				oprot.WriteFieldEnd();
			}
			// The stop marker ends the field list. Read's loop relies on it to exit, since no
			// field count is written.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
