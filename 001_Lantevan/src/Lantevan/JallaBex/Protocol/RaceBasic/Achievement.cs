/*
 * Holds seven optional i32 counters, sent as fields 1 to 7 in declaration order: streakWinMax,
 * streakWin, winCount, totalCount, raceCount, raceWinCount and winPositiveCount. Each setter
 * records presence in __isset, Read dispatches on field ID and stores values through the setters,
 * and Write sends only the flagged counters, so a message can carry any subset of them.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class Achievement : Thrift.Protocol.TBase
	{
		private int _streakWinMax;
		private int _streakWin;
		private int _winCount;
		private int _totalCount;
		private int _raceCount;
		private int _raceWinCount;
		private int _winPositiveCount;
		/// <summary>
		/// There is one flag per counter, and all start false, so a freshly constructed instance
		/// writes an empty struct.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				streakWinMax;
			public bool
				streakWin;
			public bool
				winCount;
			public bool
				totalCount;
			public bool
				raceCount;
			public bool
				raceWinCount;
			public bool
				winPositiveCount;
		}
		
		public Achievement() {
		}
		
		public int streakWinMax
		{
			get
			{
				return _streakWinMax;
			}
			set
			{
				// Setting a counter, even to 0, marks it present; no code here ever resets a flag
				// to false.
				this.__isset.streakWinMax = true;
				this._streakWinMax = value;
			}
		}
		
		public int streakWin
		{
			get
			{
				return _streakWin;
			}
			set
			{
				this.__isset.streakWin = true;
				this._streakWin = value;
			}
		}
		
		public int winCount
		{
			get
			{
				return _winCount;
			}
			set
			{
				this.__isset.winCount = true;
				this._winCount = value;
			}
		}
		
		public int totalCount
		{
			get
			{
				return _totalCount;
			}
			set
			{
				this.__isset.totalCount = true;
				this._totalCount = value;
			}
		}
		
		public int raceCount
		{
			get
			{
				return _raceCount;
			}
			set
			{
				this.__isset.raceCount = true;
				this._raceCount = value;
			}
		}
		
		public int raceWinCount
		{
			get
			{
				return _raceWinCount;
			}
			set
			{
				this.__isset.raceWinCount = true;
				this._raceWinCount = value;
			}
		}
		
		public int winPositiveCount
		{
			get
			{
				return _winPositiveCount;
			}
			set
			{
				this.__isset.winPositiveCount = true;
				this._winPositiveCount = value;
			}
		}

		/// <summary>
		/// Read resets neither counters nor flags first, so fields absent from the stream keep
		/// whatever the instance already held.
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
						// Each counter is accepted only as I32; a field 1 sent with another type,
						// such as I64, is skipped, and streakWinMax stays unset on a new instance.
						if (field.Type == Thrift.Protocol.TType.I32) {
							streakWinMax = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							streakWin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							winCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							totalCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							raceCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							raceWinCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							winPositiveCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						// IDs above 7 or below 1 are skipped whole, so a peer can send counters
						// that this class does not know.
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd closes every field, whether matched, mismatched or skipped, before
				// the next header is read.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Achievement");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField is reused for all seven counters; each branch overwrites Name, Type and
			// ID before WriteFieldBegin, so nothing carries over into the next field.
			field = new Thrift.Protocol.TField();
			// Example: with only winCount = 3 and totalCount = 10 set, Write emits fields 3 and 4
			// and then the stop marker; a reader gets the other five counters as 0 with their
			// flags false.
			if (__isset.streakWinMax) {
				field.Name = "streakWinMax";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(streakWinMax);
				oprot.WriteFieldEnd();
			}
			if (__isset.streakWin) {
				field.Name = "streakWin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(streakWin);
				oprot.WriteFieldEnd();
			}
			if (__isset.winCount) {
				field.Name = "winCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(winCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.totalCount) {
				field.Name = "totalCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(totalCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.raceCount) {
				field.Name = "raceCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(raceCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.raceWinCount) {
				field.Name = "raceWinCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(raceWinCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.winPositiveCount) {
				field.Name = "winPositiveCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(winPositiveCount);
				oprot.WriteFieldEnd();
			}
			// The stop marker is written even when no counter is set, so the output is always a
			// complete struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
