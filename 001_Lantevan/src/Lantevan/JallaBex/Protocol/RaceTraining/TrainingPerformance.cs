/*
 * Records eight optional measurements as one Thrift struct: a bool under ID 1, an int under ID 5,
 * and single-byte values under IDs 2 to 4 and 6 to 8. None of the fields is a reference type, so
 * presence rests entirely on the __isset flags raised by the setters. Write emits a field exactly
 * when its flag is set, and Read raises the flag for each field it accepts. For example, an object
 * with only IsFalseStart = false set still writes field 1 with false, then Stop.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class TrainingPerformance : Thrift.Protocol.TBase
	{
		private bool _isFalseStart;
		/// <summary>
		/// The single-byte fields hold only 0 to 255. Callers starting from an int must cast it,
		/// and an unchecked cast keeps only the low 8 bits, so 300 becomes 44.
		/// </summary>
		private byte _shiftGrade;
		private byte _shiftScore;
		private byte _shiftTipCount;
		/// <summary>
		/// The only 32-bit field in this struct; it is written and read as I32 rather than Byte.
		/// </summary>
		private int _playerCarLv;
		private byte _oilLeft;
		private byte _speedAverage;
		private byte _shiftRight;
		/// <summary>
		/// Each flag turns true on the first set and is never cleared here. Once a measurement is
		/// assigned, every later Write includes it.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				isFalseStart;
			public bool
				shiftGrade;
			public bool
				shiftScore;
			public bool
				shiftTipCount;
			public bool
				playerCarLv;
			public bool
				oilLeft;
			public bool
				speedAverage;
			public bool
				shiftRight;
		}
		
		public TrainingPerformance() {
		}
		
		public bool IsFalseStart
		{
			get
			{
				return _isFalseStart;
			}
			set
			{
				this.__isset.isFalseStart = true;
				this._isFalseStart = value;
			}
		}
		
		public byte ShiftGrade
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
		
		public byte ShiftScore
		{
			get
			{
				return _shiftScore;
			}
			set
			{
				this.__isset.shiftScore = true;
				this._shiftScore = value;
			}
		}
		
		public byte ShiftTipCount
		{
			get
			{
				return _shiftTipCount;
			}
			set
			{
				this.__isset.shiftTipCount = true;
				this._shiftTipCount = value;
			}
		}
		
		public int PlayerCarLv
		{
			get
			{
				return _playerCarLv;
			}
			set
			{
				this.__isset.playerCarLv = true;
				this._playerCarLv = value;
			}
		}
		
		public byte OilLeft
		{
			get
			{
				return _oilLeft;
			}
			set
			{
				this.__isset.oilLeft = true;
				this._oilLeft = value;
			}
		}
		
		public byte SpeedAverage
		{
			get
			{
				return _speedAverage;
			}
			set
			{
				this.__isset.speedAverage = true;
				this._speedAverage = value;
			}
		}
		
		public byte ShiftRight
		{
			get
			{
				return _shiftRight;
			}
			set
			{
				this.__isset.shiftRight = true;
				this._shiftRight = value;
			}
		}

		/// <summary>
		/// Byte fields must arrive with the Byte wire type, and field 5 with I32. If a peer sends
		/// field 5 as a byte, or a byte field as I32, that field is skipped, and its value and flag
		/// stay as they were.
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
						// An unset IsFalseStart and a received false both read as false from the
						// property; only the flag differs.
						if (field.Type == Thrift.Protocol.TType.Bool) {
							IsFalseStart = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							ShiftGrade = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							ShiftScore = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							ShiftTipCount = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PlayerCarLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							OilLeft = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							SpeedAverage = iprot.ReadByte();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							ShiftRight = iprot.ReadByte();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TrainingPerformance");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Written whenever flagged, even when false, so the receiver can tell an explicit
			// false from no value.
			if (__isset.isFalseStart) {
				field.Name = "isFalseStart";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsFalseStart);
				oprot.WriteFieldEnd();
			}
			if (__isset.shiftGrade) {
				field.Name = "shiftGrade";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(ShiftGrade);
				oprot.WriteFieldEnd();
			}
			if (__isset.shiftScore) {
				field.Name = "shiftScore";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(ShiftScore);
				oprot.WriteFieldEnd();
			}
			if (__isset.shiftTipCount) {
				field.Name = "shiftTipCount";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(ShiftTipCount);
				oprot.WriteFieldEnd();
			}
			if (__isset.playerCarLv) {
				field.Name = "playerCarLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PlayerCarLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.oilLeft) {
				field.Name = "oilLeft";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(OilLeft);
				oprot.WriteFieldEnd();
			}
			if (__isset.speedAverage) {
				field.Name = "speedAverage";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(SpeedAverage);
				oprot.WriteFieldEnd();
			}
			if (__isset.shiftRight) {
				field.Name = "shiftRight";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(ShiftRight);
				oprot.WriteFieldEnd();
			}
			// Fields go out in ID order 1 to 8, but Read matches by ID, so input need not follow
			// that order.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
