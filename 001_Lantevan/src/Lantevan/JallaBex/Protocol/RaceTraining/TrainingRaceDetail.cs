/*
 * Describes one race setup as thirteen optional Thrift fields: eleven 32-bit integers, a list of
 * bytes under ID 2 and a string under ID 12. Property setters raise a flag in __isset for each
 * field. Write emits the integers whenever they are flagged, and the list and string only when
 * flagged and non-null, in ID order 1 to 13, then Stop. Read walks the incoming fields until Stop,
 * assigns each one whose ID and wire type match through its setter, and skips the rest. The struct
 * is decoded the same way whether it is nested in TrainingLevel or in ResponseNextTrainingRace.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceTraining
{
	[Serializable]
	public class TrainingRaceDetail : Thrift.Protocol.TBase
	{
		private int _carKind;
		/// <summary>
		/// The list is null until assigned, and a null list is never written. Once it is set,
		/// elements added through the getter are sent by Write without the flag changing.
		/// </summary>
		private List<byte> _shiftPositions;
		private int _engineLv;
		private int _turboLv;
		private int _airIntakeLv;
		private int _gearBoxLv;
		private int _bodyColor;
		private int _playerLv;
		private int _paintId;
		private int _enemyMin;
		private int _goldAward;
		private string _playerName;
		private int _lvRace;
		/// <summary>
		/// Eleven fields are ints that default to 0. For those, only the flag tells a sent 0 from
		/// an absent value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				carKind;
			public bool
				shiftPositions;
			public bool
				engineLv;
			public bool
				turboLv;
			public bool
				airIntakeLv;
			public bool
				gearBoxLv;
			public bool
				bodyColor;
			public bool
				playerLv;
			public bool
				paintId;
			public bool
				enemyMin;
			public bool
				goldAward;
			public bool
				playerName;
			public bool
				lvRace;
		}
		
		public TrainingRaceDetail() {
		}
		
		public int CarKind
		{
			get
			{
				return _carKind;
			}
			set
			{
				this.__isset.carKind = true;
				this._carKind = value;
			}
		}
		
		/// <summary>
		/// The setter stores the caller's list reference as is. Later changes the caller makes to
		/// that list show up in what Write sends.
		/// </summary>
		public List<byte> ShiftPositions
		{
			get
			{
				return _shiftPositions;
			}
			set
			{
				this.__isset.shiftPositions = true;
				this._shiftPositions = value;
			}
		}
		
		public int EngineLv
		{
			get
			{
				return _engineLv;
			}
			set
			{
				this.__isset.engineLv = true;
				this._engineLv = value;
			}
		}
		
		public int TurboLv
		{
			get
			{
				return _turboLv;
			}
			set
			{
				this.__isset.turboLv = true;
				this._turboLv = value;
			}
		}
		
		public int AirIntakeLv
		{
			get
			{
				return _airIntakeLv;
			}
			set
			{
				this.__isset.airIntakeLv = true;
				this._airIntakeLv = value;
			}
		}
		
		public int GearBoxLv
		{
			get
			{
				return _gearBoxLv;
			}
			set
			{
				this.__isset.gearBoxLv = true;
				this._gearBoxLv = value;
			}
		}
		
		public int BodyColor
		{
			get
			{
				return _bodyColor;
			}
			set
			{
				this.__isset.bodyColor = true;
				this._bodyColor = value;
			}
		}
		
		public int PlayerLv
		{
			get
			{
				return _playerLv;
			}
			set
			{
				this.__isset.playerLv = true;
				this._playerLv = value;
			}
		}
		
		public int PaintId
		{
			get
			{
				return _paintId;
			}
			set
			{
				this.__isset.paintId = true;
				this._paintId = value;
			}
		}
		
		public int EnemyMin
		{
			get
			{
				return _enemyMin;
			}
			set
			{
				this.__isset.enemyMin = true;
				this._enemyMin = value;
			}
		}
		
		public int GoldAward
		{
			get
			{
				return _goldAward;
			}
			set
			{
				this.__isset.goldAward = true;
				this._goldAward = value;
			}
		}
		
		public string PlayerName
		{
			get
			{
				return _playerName;
			}
			set
			{
				this.__isset.playerName = true;
				this._playerName = value;
			}
		}
		
		public int LvRace
		{
			get
			{
				return _lvRace;
			}
			set
			{
				this.__isset.lvRace = true;
				this._lvRace = value;
			}
		}

		/// <summary>
		/// Each ID has exactly one accepted wire type. For example, field 12 sent as I32 is
		/// skipped, and PlayerName stays as before.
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
							CarKind = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.List) {
							// A new list replaces any earlier one before elements are read, so a
							// second occurrence of field 2 discards the first one's contents.
							ShiftPositions = new List<byte>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							// Exactly list.Count bytes are read, as given by the header; the
							// header's element type is not checked here. A header with count 0
							// yields an empty, non-null list that is still flagged.
							for (int i = 0; i < list.Count; ++i)
							{
								byte elem;
								elem = iprot.ReadByte();
								ShiftPositions.Add(elem);
							}
							// ReadListEnd closes the list before ReadFieldEnd closes the field,
							// matching the nesting that Write produces.
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							EngineLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							TurboLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							AirIntakeLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GearBoxLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							BodyColor = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PlayerLv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PaintId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.I32) {
							EnemyMin = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GoldAward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == Thrift.Protocol.TType.String) {
							PlayerName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.I32) {
							LvRace = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TrainingRaceDetail");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (__isset.carKind) {
				field.Name = "carKind";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarKind);
				oprot.WriteFieldEnd();
			}
			// A null list is omitted even if flagged. An empty list is still written, as a header
			// with count 0.
			if (ShiftPositions != null && __isset.shiftPositions) {
				field.Name = "shiftPositions";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// The header declares Byte elements and the current Count, followed by one
					// byte per element. For [2, 5, 7], that is a header of (Byte, 3) and then the
					// bytes 2, 5 and 7.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, ShiftPositions.Count));
					foreach (byte elem in ShiftPositions)
					{
						oprot.WriteByte(elem);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.engineLv) {
				field.Name = "engineLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(EngineLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.turboLv) {
				field.Name = "turboLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TurboLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.airIntakeLv) {
				field.Name = "airIntakeLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(AirIntakeLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.gearBoxLv) {
				field.Name = "gearBoxLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GearBoxLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.bodyColor) {
				field.Name = "bodyColor";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(BodyColor);
				oprot.WriteFieldEnd();
			}
			if (__isset.playerLv) {
				field.Name = "playerLv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PlayerLv);
				oprot.WriteFieldEnd();
			}
			if (__isset.paintId) {
				field.Name = "paintId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(PaintId);
				oprot.WriteFieldEnd();
			}
			if (__isset.enemyMin) {
				field.Name = "enemyMin";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(EnemyMin);
				oprot.WriteFieldEnd();
			}
			if (__isset.goldAward) {
				field.Name = "goldAward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GoldAward);
				oprot.WriteFieldEnd();
			}
			// PlayerName needs a non-null value as well as its flag, whereas the integer fields
			// around it need only the flag.
			if (PlayerName != null && __isset.playerName) {
				field.Name = "playerName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(PlayerName);
				oprot.WriteFieldEnd();
			}
			// This is the last field, ID 13. Keeping IDs unchanged matters because Read on the
			// other end matches only on ID and wire type, not on name or position.
			if (__isset.lvRace) {
				field.Name = "lvRace";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(LvRace);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
