/*
 * LvUpResult holds seventeen optional 32-bit integers with field IDs 1 through 17 and moves them
 * over a Thrift protocol. Each setter raises the matching flag in __isset, Read assigns through
 * the setters, and Write sends only flagged fields in ascending ID order, followed by the stop
 * marker. The flags are how a receiver tells an absent field from one sent as zero: both read back
 * as 0, but only the sent one has its flag true.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class LvUpResult : Thrift.Protocol.TBase
	{
		/// <summary>
		/// Backing fields default to 0. Go through the properties, because writing a backing field
		/// directly leaves its __isset flag false and Write would then omit the value.
		/// </summary>
		private int _curExp;
		private int _curLv;
		private int _prevLv;
		private int _nextLvExp;
		private int _perfExp;
		private int _newExp;
		private int _oldExp;
		private int _newGameLv;
		private int _oldGameLv;
		private int _doubleTapGold;
		private int _levelUpBonus;
		private int _greatCoin;
		private int _winGold;
		private int _oldGloryGrade;
		private int _energy;
		private int _ladderInfo;
		private int _season;
		/// <summary>
		/// __isset is a public mutable struct field, so callers can clear a flag to keep a value
		/// out of Write, or set one to send whatever the backing field holds, even the default 0.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				curExp;
			public bool
				curLv;
			public bool
				prevLv;
			public bool
				nextLvExp;
			public bool
				perfExp;
			public bool
				newExp;
			public bool
				oldExp;
			public bool
				newGameLv;
			public bool
				oldGameLv;
			public bool
				doubleTapGold;
			public bool
				levelUpBonus;
			public bool
				greatCoin;
			public bool
				winGold;
			public bool
				oldGloryGrade;
			public bool
				energy;
			public bool
				ladderInfo;
			public bool
				season;
		}
		
		/// <summary>
		/// A new instance has every flag false, so Write on it emits an empty struct holding just
		/// the stop marker.
		/// </summary>
		public LvUpResult() {
		}
		
		/// <summary>
		/// Setters never compare the old and new values; assigning the same number again still
		/// leaves the flag true, and no path in this class turns it back off.
		/// </summary>
		public int CurExp
		{
			get
			{
				return _curExp;
			}
			set
			{
				this.__isset.curExp = true;
				this._curExp = value;
			}
		}
		
		public int CurLv
		{
			get
			{
				return _curLv;
			}
			set
			{
				this.__isset.curLv = true;
				this._curLv = value;
			}
		}
		
		public int PrevLv
		{
			get
			{
				return _prevLv;
			}
			set
			{
				this.__isset.prevLv = true;
				this._prevLv = value;
			}
		}
		
		public int NextLvExp
		{
			get
			{
				return _nextLvExp;
			}
			set
			{
				this.__isset.nextLvExp = true;
				this._nextLvExp = value;
			}
		}
		
		public int PerfExp
		{
			get
			{
				return _perfExp;
			}
			set
			{
				this.__isset.perfExp = true;
				this._perfExp = value;
			}
		}
		
		public int NewExp
		{
			get
			{
				return _newExp;
			}
			set
			{
				this.__isset.newExp = true;
				this._newExp = value;
			}
		}
		
		public int OldExp
		{
			get
			{
				return _oldExp;
			}
			set
			{
				this.__isset.oldExp = true;
				this._oldExp = value;
			}
		}
		
		public int NewGameLv
		{
			get
			{
				return _newGameLv;
			}
			set
			{
				this.__isset.newGameLv = true;
				this._newGameLv = value;
			}
		}
		
		public int OldGameLv
		{
			get
			{
				return _oldGameLv;
			}
			set
			{
				this.__isset.oldGameLv = true;
				this._oldGameLv = value;
			}
		}
		
		public int doubleTapGold
		{
			get
			{
				return _doubleTapGold;
			}
			set
			{
				this.__isset.doubleTapGold = true;
				this._doubleTapGold = value;
			}
		}
		
		public int levelUpBonus
		{
			get
			{
				return _levelUpBonus;
			}
			set
			{
				this.__isset.levelUpBonus = true;
				this._levelUpBonus = value;
			}
		}
		
		public int greatCoin
		{
			get
			{
				return _greatCoin;
			}
			set
			{
				this.__isset.greatCoin = true;
				this._greatCoin = value;
			}
		}
		
		public int winGold
		{
			get
			{
				return _winGold;
			}
			set
			{
				this.__isset.winGold = true;
				this._winGold = value;
			}
		}
		
		public int oldGloryGrade
		{
			get
			{
				return _oldGloryGrade;
			}
			set
			{
				this.__isset.oldGloryGrade = true;
				this._oldGloryGrade = value;
			}
		}
		
		public int energy
		{
			get
			{
				return _energy;
			}
			set
			{
				this.__isset.energy = true;
				this._energy = value;
			}
		}
		
		public int LadderInfo
		{
			get
			{
				return _ladderInfo;
			}
			set
			{
				this.__isset.ladderInfo = true;
				this._ladderInfo = value;
			}
		}
		
		/// <summary>
		/// Season has the highest ID, 17. A new field needs its own backing int, Isset member,
		/// property, Read case and Write block with an unused ID, and changing an existing ID
		/// breaks exchange with peers that still use the old one.
		/// </summary>
		public int Season
		{
			get
			{
				return _season;
			}
			set
			{
				this.__isset.season = true;
				this._season = value;
			}
		}

		/// <summary>
		/// Read loops over field headers until a Stop type. Each known ID with type I32 is stored,
		/// while a known ID with another type, or an unknown ID, goes to TProtocolUtil.Skip, which
		/// consumes the value so that the next header lines up. Read does not reset earlier state,
		/// so an instance reused for a second read keeps the values and flags of any field the new
		/// input lacks.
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
				// Dispatch is on the numeric ID alone, and the field name on the wire is not
				// checked; if an ID appears twice, the later value overwrites the earlier one.
				switch (field.ID)
				{
					case 1:
						// Example: if ID 1 arrives as a string, the string is skipped, CurExp
						// keeps its prior value and __isset.curExp is not raised, so Write will
						// not echo it.
						if (field.Type == Thrift.Protocol.TType.I32) {
							CurExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CurLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PrevLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NextLvExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PerfExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NewExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OldExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NewGameLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OldGameLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.I32) {
							doubleTapGold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							levelUpBonus = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							greatCoin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.I32) {
							winGold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == Thrift.Protocol.TType.I32) {
							oldGloryGrade = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == Thrift.Protocol.TType.I32) {
							energy = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == Thrift.Protocol.TType.I32) {
							LadderInfo = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Season = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs outside 1 to 17, such as 18, fall here and are discarded, so they are
					// lost if this object is written back out.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd runs after every field, whether it was stored or skipped, so the
				// protocol's field bookkeeping stays balanced before the next header.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Write sends the struct name and then one block per flagged field. Each block sets Name,
		/// Type and ID on the shared TField before WriteFieldBegin, and the method ends with
		/// WriteFieldStop, which a reader needs in order to leave its loop.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LvUpResult");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Example: with only CurLv = 5 and Season = 3 assigned, the output is field 2 holding
			// 5, field 17 holding 3, then the stop marker; a reader of that output gets 0 for the
			// other fifteen fields, with their flags false.
			if (__isset.curExp) {
				field.Name = "curExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				// Values are written as signed 32-bit integers, so the full int range, negatives
				// included, passes through unchanged.
				oprot.WriteI32(CurExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.curLv) {
				field.Name = "curLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CurLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.prevLv) {
				field.Name = "prevLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PrevLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.nextLvExp) {
				field.Name = "nextLvExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NextLvExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.perfExp) {
				field.Name = "perfExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PerfExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.newExp) {
				field.Name = "newExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NewExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.oldExp) {
				field.Name = "oldExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OldExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.newGameLv) {
				field.Name = "newGameLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NewGameLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.oldGameLv) {
				field.Name = "oldGameLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OldGameLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.doubleTapGold) {
				field.Name = "doubleTapGold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(doubleTapGold);
				oprot.WriteFieldEnd();
			}
			if (__isset.levelUpBonus) {
				field.Name = "levelUpBonus";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(levelUpBonus);
				oprot.WriteFieldEnd();
			}
			if (__isset.greatCoin) {
				field.Name = "greatCoin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(greatCoin);
				oprot.WriteFieldEnd();
			}
			if (__isset.winGold) {
				field.Name = "winGold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(winGold);
				oprot.WriteFieldEnd();
			}
			if (__isset.oldGloryGrade) {
				field.Name = "oldGloryGrade";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(oldGloryGrade);
				oprot.WriteFieldEnd();
			}
			if (__isset.energy) {
				field.Name = "energy";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(energy);
				oprot.WriteFieldEnd();
			}
			if (__isset.ladderInfo) {
				field.Name = "ladderInfo";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 16;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(LadderInfo);
				oprot.WriteFieldEnd();
			}
			if (__isset.season) {
				field.Name = "season";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 17;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Season);
				oprot.WriteFieldEnd();
			}
			// Without the stop marker, a reader's loop would go on consuming whatever follows as
			// more field headers.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
