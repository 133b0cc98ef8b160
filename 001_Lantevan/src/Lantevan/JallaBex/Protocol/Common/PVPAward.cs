/*
 * PVPAward carries twenty-seven optional fields with IDs 1 through 27: twenty-six 32-bit integers
 * and one boolean, newRecord at ID 13. It moves them over a Thrift protocol. Property setters
 * raise the matching flag in __isset; Read assigns decoded values through those setters, and Write
 * sends only flagged fields in ascending ID order, followed by the stop marker. An unset field and
 * one sent as zero or false read back with the same value and differ only in their flag, while
 * unknown IDs and fields with a mismatched wire type are skipped and do not survive a
 * read-then-write round trip.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class PVPAward : Thrift.Protocol.TBase
	{
		/// <summary>
		/// Backing fields start at 0, or false for _newRecord. Code in this class should go through
		/// the properties, because a direct assignment leaves the flag false and Write drops the
		/// value.
		/// </summary>
		private int _oppLevel;
		private int _oppLvUpAward;
		private int _oppExpAward;
		private int _oppCreditAward;
		private int _oppNewScore;
		private int _selfLvUpAward;
		private int _selfExpAward;
		private int _selfCreditAward;
		private int _playerExp;
		private int _playerGold;
		private int _cdExp;
		private int _cdGold;
		/// <summary>
		/// _newRecord is the only non-integer field; it is read and written with the Bool type, so
		/// a peer that sends ID 13 as an integer has it skipped.
		/// </summary>
		private bool _newRecord;
		private int _newWinningSeq;
		private int _recentWinningSeqLast;
		private int _unionValue;
		private int _superValue;
		private int _winCoin;
		private int _shiftScoreCoin;
		private int _faultCoin;
		private int _keptFaultCoin;
		private int _avatarExp;
		private int _wonDollar;
		private int _steps;
		private int _accumulativeDollar;
		private int _streak;
		private int _arenaDollorFromRanking;
		/// <summary>
		/// __isset is public and mutable: clearing a flag hides that value from Write without
		/// changing the stored number, and setting one sends whatever the backing field holds.
		/// </summary>
		public Isset __isset;
		/// <summary>
		/// Isset has one bool per data field, named like the backing field without the underscore.
		/// Write keys each block off the member with the matching name, so a new field needs its
		/// own member here.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool
				oppLevel;
			public bool
				oppLvUpAward;
			public bool
				oppExpAward;
			public bool
				oppCreditAward;
			public bool
				oppNewScore;
			public bool
				selfLvUpAward;
			public bool
				selfExpAward;
			public bool
				selfCreditAward;
			public bool
				playerExp;
			public bool
				playerGold;
			public bool
				cdExp;
			public bool
				cdGold;
			public bool
				newRecord;
			public bool
				newWinningSeq;
			public bool
				recentWinningSeqLast;
			public bool
				unionValue;
			public bool
				superValue;
			public bool
				winCoin;
			public bool
				shiftScoreCoin;
			public bool
				faultCoin;
			public bool
				keptFaultCoin;
			public bool
				avatarExp;
			public bool
				wonDollar;
			public bool
				steps;
			public bool
				accumulativeDollar;
			public bool
				streak;
			public bool
				arenaDollorFromRanking;
		}
		
		/// <summary>
		/// A fresh instance has all 27 flags false, so Write emits only the stop marker.
		/// </summary>
		public PVPAward() {
		}
		
		/// <summary>
		/// Each setter raises the flag first and then stores the value. Nothing here resets a flag,
		/// so once a property is assigned, Write includes it for the life of the object unless
		/// __isset is edited directly.
		/// </summary>
		public int OppLevel
		{
			get
			{
				return _oppLevel;
			}
			set
			{
				this.__isset.oppLevel = true;
				this._oppLevel = value;
			}
		}
		
		public int OppLvUpAward
		{
			get
			{
				return _oppLvUpAward;
			}
			set
			{
				this.__isset.oppLvUpAward = true;
				this._oppLvUpAward = value;
			}
		}
		
		public int OppExpAward
		{
			get
			{
				return _oppExpAward;
			}
			set
			{
				this.__isset.oppExpAward = true;
				this._oppExpAward = value;
			}
		}
		
		public int OppCreditAward
		{
			get
			{
				return _oppCreditAward;
			}
			set
			{
				this.__isset.oppCreditAward = true;
				this._oppCreditAward = value;
			}
		}
		
		public int OppNewScore
		{
			get
			{
				return _oppNewScore;
			}
			set
			{
				this.__isset.oppNewScore = true;
				this._oppNewScore = value;
			}
		}
		
		public int SelfLvUpAward
		{
			get
			{
				return _selfLvUpAward;
			}
			set
			{
				this.__isset.selfLvUpAward = true;
				this._selfLvUpAward = value;
			}
		}
		
		public int SelfExpAward
		{
			get
			{
				return _selfExpAward;
			}
			set
			{
				this.__isset.selfExpAward = true;
				this._selfExpAward = value;
			}
		}
		
		public int SelfCreditAward
		{
			get
			{
				return _selfCreditAward;
			}
			set
			{
				this.__isset.selfCreditAward = true;
				this._selfCreditAward = value;
			}
		}
		
		public int PlayerExp
		{
			get
			{
				return _playerExp;
			}
			set
			{
				this.__isset.playerExp = true;
				this._playerExp = value;
			}
		}
		
		public int PlayerGold
		{
			get
			{
				return _playerGold;
			}
			set
			{
				this.__isset.playerGold = true;
				this._playerGold = value;
			}
		}
		
		public int CdExp
		{
			get
			{
				return _cdExp;
			}
			set
			{
				this.__isset.cdExp = true;
				this._cdExp = value;
			}
		}
		
		public int CdGold
		{
			get
			{
				return _cdGold;
			}
			set
			{
				this.__isset.cdGold = true;
				this._cdGold = value;
			}
		}
		
		/// <summary>
		/// Assigning false still sets the flag, so Write sends an explicit false on ID 13 rather
		/// than leaving the field out.
		/// </summary>
		public bool NewRecord
		{
			get
			{
				return _newRecord;
			}
			set
			{
				this.__isset.newRecord = true;
				this._newRecord = value;
			}
		}
		
		public int NewWinningSeq
		{
			get
			{
				return _newWinningSeq;
			}
			set
			{
				this.__isset.newWinningSeq = true;
				this._newWinningSeq = value;
			}
		}
		
		public int RecentWinningSeqLast
		{
			get
			{
				return _recentWinningSeqLast;
			}
			set
			{
				this.__isset.recentWinningSeqLast = true;
				this._recentWinningSeqLast = value;
			}
		}
		
		/// <summary>
		/// Lower-case and upper-case properties such as unionValue and OppLevel work the same way;
		/// Read and Write rely on the numeric ID and the Isset flag, not on the case of the
		/// property name.
		/// </summary>
		public int unionValue
		{
			get
			{
				return _unionValue;
			}
			set
			{
				this.__isset.unionValue = true;
				this._unionValue = value;
			}
		}
		
		public int superValue
		{
			get
			{
				return _superValue;
			}
			set
			{
				this.__isset.superValue = true;
				this._superValue = value;
			}
		}
		
		public int winCoin
		{
			get
			{
				return _winCoin;
			}
			set
			{
				this.__isset.winCoin = true;
				this._winCoin = value;
			}
		}
		
		public int shiftScoreCoin
		{
			get
			{
				return _shiftScoreCoin;
			}
			set
			{
				this.__isset.shiftScoreCoin = true;
				this._shiftScoreCoin = value;
			}
		}
		
		public int faultCoin
		{
			get
			{
				return _faultCoin;
			}
			set
			{
				this.__isset.faultCoin = true;
				this._faultCoin = value;
			}
		}
		
		public int keptFaultCoin
		{
			get
			{
				return _keptFaultCoin;
			}
			set
			{
				this.__isset.keptFaultCoin = true;
				this._keptFaultCoin = value;
			}
		}
		
		public int avatarExp
		{
			get
			{
				return _avatarExp;
			}
			set
			{
				this.__isset.avatarExp = true;
				this._avatarExp = value;
			}
		}
		
		public int wonDollar
		{
			get
			{
				return _wonDollar;
			}
			set
			{
				this.__isset.wonDollar = true;
				this._wonDollar = value;
			}
		}
		
		public int steps
		{
			get
			{
				return _steps;
			}
			set
			{
				this.__isset.steps = true;
				this._steps = value;
			}
		}
		
		public int accumulativeDollar
		{
			get
			{
				return _accumulativeDollar;
			}
			set
			{
				this.__isset.accumulativeDollar = true;
				this._accumulativeDollar = value;
			}
		}
		
		public int streak
		{
			get
			{
				return _streak;
			}
			set
			{
				this.__isset.streak = true;
				this._streak = value;
			}
		}
		
		/// <summary>
		/// arenaDollorFromRanking has the highest ID, 27. Adding a field means a new backing field,
		/// Isset member, property, Read case and Write block with an ID not used above.
		/// </summary>
		public int arenaDollorFromRanking
		{
			get
			{
				return _arenaDollorFromRanking;
			}
			set
			{
				this.__isset.arenaDollorFromRanking = true;
				this._arenaDollorFromRanking = value;
			}
		}

		/// <summary>
		/// Read takes field headers until the Stop type. A known ID whose wire type matches is
		/// decoded and assigned through its property, which raises the flag; anything else goes to
		/// TProtocolUtil.Skip, which consumes that value so the next header is read from the right
		/// place. Values and flags already on the instance are not cleared first.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			// The result of ReadStructBegin is discarded, so the struct name on the wire is not
			// compared with PVPAward.
			iprot.ReadStructBegin();
			// The loop has no field count or limit; it ends only on a Stop header or when the
			// protocol throws.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				// Dispatch uses only the numeric ID; if an ID appears twice, the second value
				// replaces the first and the flag stays set.
				switch (field.ID)
				{
					case 1:
						// Example: ID 1 arriving as I64 instead of I32 is skipped whole. OppLevel
						// keeps its earlier value and, on a fresh object, its flag stays false, so
						// it is neither visible to callers as set nor written back.
						if (field.Type == Thrift.Protocol.TType.I32) {
							OppLevel = iprot.ReadI32();
						} else { 
							// Skip is given the wire type rather than the expected one, so it
							// consumes exactly what the sender wrote.
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OppLvUpAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OppExpAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OppCreditAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							OppNewScore = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							SelfLvUpAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							SelfExpAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							SelfCreditAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PlayerExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PlayerGold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CdExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CdGold = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						// Field 13 is the one case that checks for Bool and calls ReadBool; every
						// other case expects I32.
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// A Bool field that is present sets NewRecord and its flag even when
							// the value is false.
							NewRecord = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NewWinningSeq = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == Thrift.Protocol.TType.I32) {
							RecentWinningSeqLast = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == Thrift.Protocol.TType.I32) {
							unionValue = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == Thrift.Protocol.TType.I32) {
							superValue = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == Thrift.Protocol.TType.I32) {
							winCoin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 19:
						if (field.Type == Thrift.Protocol.TType.I32) {
							shiftScoreCoin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 20:
						if (field.Type == Thrift.Protocol.TType.I32) {
							faultCoin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == Thrift.Protocol.TType.I32) {
							keptFaultCoin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 22:
						if (field.Type == Thrift.Protocol.TType.I32) {
							avatarExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == Thrift.Protocol.TType.I32) {
							wonDollar = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == Thrift.Protocol.TType.I32) {
							steps = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 25:
						if (field.Type == Thrift.Protocol.TType.I32) {
							accumulativeDollar = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 26:
						if (field.Type == Thrift.Protocol.TType.I32) {
							streak = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 27:
						if (field.Type == Thrift.Protocol.TType.I32) {
							// ID 27 is the last known case; anything from 28 up lands in default.
							arenaDollorFromRanking = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped without being kept anywhere, so Write cannot
					// reproduce them.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd is called for stored and skipped fields alike, before the next
				// ReadFieldBegin.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		/// <summary>
		/// Write opens a struct named PVPAward, checks the 27 flags in ID order and emits a header
		/// and a value for each one that is set, using a single reused TField. It closes with
		/// WriteFieldStop and WriteStructEnd.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PVPAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// The one TField is reused. Each block assigns Name, Type and ID before
			// WriteFieldBegin, so a new block must set all three, or it would carry over the
			// previous field's values.
			field = new Thrift.Protocol.TField();
			// Example: with OppLevel = 12, NewRecord = false and streak = 4 assigned, the output
			// holds ID 1 as I32 12, ID 13 as Bool false and ID 26 as I32 4, then the stop marker;
			// the other 24 fields are absent.
			if (__isset.oppLevel) {
				field.Name = "oppLevel";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				// Each integer goes out as a signed 32-bit value, so negatives pass through
				// unchanged and a reader gets back the same number.
				oprot.WriteI32(OppLevel);
				oprot.WriteFieldEnd();
			}
			if (__isset.oppLvUpAward) {
				field.Name = "oppLvUpAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OppLvUpAward);
				oprot.WriteFieldEnd();
			}
			if (__isset.oppExpAward) {
				field.Name = "oppExpAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OppExpAward);
				oprot.WriteFieldEnd();
			}
			if (__isset.oppCreditAward) {
				field.Name = "oppCreditAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OppCreditAward);
				oprot.WriteFieldEnd();
			}
			if (__isset.oppNewScore) {
				field.Name = "oppNewScore";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(OppNewScore);
				oprot.WriteFieldEnd();
			}
			if (__isset.selfLvUpAward) {
				field.Name = "selfLvUpAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(SelfLvUpAward);
				oprot.WriteFieldEnd();
			}
			if (__isset.selfExpAward) {
				field.Name = "selfExpAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(SelfExpAward);
				oprot.WriteFieldEnd();
			}
			if (__isset.selfCreditAward) {
				field.Name = "selfCreditAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(SelfCreditAward);
				oprot.WriteFieldEnd();
			}
			if (__isset.playerExp) {
				field.Name = "playerExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PlayerExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.playerGold) {
				field.Name = "playerGold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PlayerGold);
				oprot.WriteFieldEnd();
			}
			if (__isset.cdExp) {
				field.Name = "cdExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CdExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.cdGold) {
				field.Name = "cdGold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CdGold);
				oprot.WriteFieldEnd();
			}
			if (__isset.newRecord) {
				field.Name = "newRecord";
				// The type written here must match the Bool check in Read, or the receiving side
				// would skip the field.
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(NewRecord);
				// WriteFieldEnd closes each field, matching the ReadFieldEnd call that Read makes
				// after every field.
				oprot.WriteFieldEnd();
			}
			if (__isset.newWinningSeq) {
				field.Name = "newWinningSeq";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(NewWinningSeq);
				oprot.WriteFieldEnd();
			}
			if (__isset.recentWinningSeqLast) {
				field.Name = "recentWinningSeqLast";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(RecentWinningSeqLast);
				oprot.WriteFieldEnd();
			}
			if (__isset.unionValue) {
				field.Name = "unionValue";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 16;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(unionValue);
				oprot.WriteFieldEnd();
			}
			if (__isset.superValue) {
				field.Name = "superValue";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 17;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(superValue);
				oprot.WriteFieldEnd();
			}
			if (__isset.winCoin) {
				field.Name = "winCoin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 18;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(winCoin);
				oprot.WriteFieldEnd();
			}
			if (__isset.shiftScoreCoin) {
				field.Name = "shiftScoreCoin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 19;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(shiftScoreCoin);
				oprot.WriteFieldEnd();
			}
			if (__isset.faultCoin) {
				field.Name = "faultCoin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 20;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(faultCoin);
				oprot.WriteFieldEnd();
			}
			if (__isset.keptFaultCoin) {
				field.Name = "keptFaultCoin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 21;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(keptFaultCoin);
				oprot.WriteFieldEnd();
			}
			if (__isset.avatarExp) {
				field.Name = "avatarExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 22;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(avatarExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.wonDollar) {
				field.Name = "wonDollar";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 23;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(wonDollar);
				oprot.WriteFieldEnd();
			}
			if (__isset.steps) {
				field.Name = "steps";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 24;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(steps);
				oprot.WriteFieldEnd();
			}
			if (__isset.accumulativeDollar) {
				field.Name = "accumulativeDollar";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 25;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(accumulativeDollar);
				oprot.WriteFieldEnd();
			}
			if (__isset.streak) {
				field.Name = "streak";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 26;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(streak);
				oprot.WriteFieldEnd();
			}
			// ID 27 is the final optional block; a field added later should get its block after
			// this one to keep the blocks in ID order like the rest.
			if (__isset.arenaDollorFromRanking) {
				field.Name = "arenaDollorFromRanking";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 27;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(arenaDollorFromRanking);
				oprot.WriteFieldEnd();
			}
			// Readers loop until they see this stop marker, so it must follow the last field even
			// when no flags are set.
			oprot.WriteFieldStop();
			// WriteStructEnd pairs with WriteStructBegin above; together they bracket the fields,
			// as ReadStructBegin and ReadStructEnd do on input.
			oprot.WriteStructEnd();
		}
	}
}
