/*
 * Carries five optional values for one race entry: a string ID, a status stored as an i32, and
 * three i32 counters for remaining seconds, rank and score. Each setter records presence in
 * __isset, Read fills the object through those setters by field IDs 1 to 5, and Write emits the
 * present fields in ID order before the stop marker.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race
{
	[Serializable]
	public class RacingTierDetail : Thrift.Protocol.TBase
	{
		private string _raceUUID;
		private RaceStatus _status;
		private int _remainSeconds;
		private int _rank;
		private int _score;
		/// <summary>
		/// The flags are public, so callers can test or clear presence directly; Write looks at
		/// these flags, not at the values, to decide what to send.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				raceUUID;
			public bool
				status;
			public bool
				remainSeconds;
			public bool
				rank;
			public bool
				score;
		}
		
		public RacingTierDetail() {
		}
		
		public string RaceUUID
		{
			get
			{
				return _raceUUID;
			}
			set
			{
				// Assigning null still sets the flag, but Write leaves the field out anyway
				// because it also checks for null.
				this.__isset.raceUUID = true;
				this._raceUUID = value;
			}
		}
		
		public RaceStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				this.__isset.status = true;
				this._status = value;
			}
		}
		
		public int RemainSeconds
		{
			get
			{
				return _remainSeconds;
			}
			set
			{
				this.__isset.remainSeconds = true;
				this._remainSeconds = value;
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
		
		public int Score
		{
			get
			{
				return _score;
			}
			set
			{
				this.__isset.score = true;
				this._score = value;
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
							RaceUUID = iprot.ReadString();
						} else { 
							// A type mismatch on a known ID drops the value, and the property
							// keeps its earlier value and flag.
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// Status travels as a plain i32 and is converted back with a cast;
							// Write reverses this with an int cast.
							Status = (RaceStatus)iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							RemainSeconds = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Rank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Score = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Read does not touch fields that are missing from the stream, so reading into a
				// reused instance can keep values from a previous message.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RacingTierDetail");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A string field needs both a non-null value and its flag; an empty string passes this
			// test and is still written.
			if (RaceUUID != null && __isset.raceUUID) {
				field.Name = "raceUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RaceUUID);
				oprot.WriteFieldEnd();
			}
			// Value-type fields are gated only on their flag, so a zero that was set is sent,
			// while an unset field is not.
			if (__isset.status) {
				field.Name = "status";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)Status);
				oprot.WriteFieldEnd();
			}
			if (__isset.remainSeconds) {
				field.Name = "remainSeconds";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(RemainSeconds);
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
			if (__isset.score) {
				field.Name = "score";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Score);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
