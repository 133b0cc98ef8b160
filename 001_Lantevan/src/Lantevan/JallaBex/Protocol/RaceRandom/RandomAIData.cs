/*
 * Describes a car and avatar setup as a Thrift struct of nine fields. The fields are eight 32-bit
 * integers and one byte list. As in the other messages, each setter raises its __isset flag. Write
 * emits flagged fields in ascending ID order, and Read rebuilds them through the setters. Other
 * messages embed the struct whole: ReqInitRandomRace, ReqSubmitRandomRace and RspInitRandomRace
 * all call its Read and Write from inside their own, so it must always end with its own stop
 * marker.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceRandom
{
	[Serializable]
	public class RandomAIData : Thrift.Protocol.TBase
	{
		private int _gameCarID;
		/// <summary>
		/// Backs field 2; Read replaces it with a fresh list rather than appending, and Write sends
		/// it only when it is both flagged and non-null.
		/// </summary>
		private List<byte> _gameCarUgrList;
		private int _engineAccessoryID;
		private int _turboAccessoryID;
		private int _intakeAccessoryID;
		private int _transmissionAccessoryID;
		private int _carColor;
		private int _gameAvatarID;
		private int _level;
		/// <summary>
		/// The flags are public, so a caller can clear one to leave a field out of Write without
		/// touching its stored value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				gameCarID;
			public bool
				gameCarUgrList;
			public bool
				engineAccessoryID;
			public bool
				turboAccessoryID;
			public bool
				intakeAccessoryID;
			public bool
				transmissionAccessoryID;
			public bool
				carColor;
			public bool
				gameAvatarID;
			public bool
				level;
		}
		
		public RandomAIData() {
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
		
		/// <summary>
		/// The setter stores the caller's list reference itself, so elements the caller adds or
		/// removes afterwards change what a later Write sends.
		/// </summary>
		public List<byte> GameCarUgrList
		{
			get
			{
				return _gameCarUgrList;
			}
			set
			{
				this.__isset.gameCarUgrList = true;
				this._gameCarUgrList = value;
			}
		}
		
		public int EngineAccessoryID
		{
			get
			{
				return _engineAccessoryID;
			}
			set
			{
				this.__isset.engineAccessoryID = true;
				this._engineAccessoryID = value;
			}
		}
		
		public int TurboAccessoryID
		{
			get
			{
				return _turboAccessoryID;
			}
			set
			{
				this.__isset.turboAccessoryID = true;
				this._turboAccessoryID = value;
			}
		}
		
		public int IntakeAccessoryID
		{
			get
			{
				return _intakeAccessoryID;
			}
			set
			{
				this.__isset.intakeAccessoryID = true;
				this._intakeAccessoryID = value;
			}
		}
		
		public int TransmissionAccessoryID
		{
			get
			{
				return _transmissionAccessoryID;
			}
			set
			{
				this.__isset.transmissionAccessoryID = true;
				this._transmissionAccessoryID = value;
			}
		}
		
		public int CarColor
		{
			get
			{
				return _carColor;
			}
			set
			{
				this.__isset.carColor = true;
				this._carColor = value;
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
		
		public int Level
		{
			get
			{
				return _level;
			}
			set
			{
				this.__isset.level = true;
				this._level = value;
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
				// IDs 1 to 9 map in declaration order to the nine properties; each case reads only
				// when the wire type matches, otherwise the value is skipped and the property
				// keeps its previous value and flag.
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
						if (field.Type == Thrift.Protocol.TType.List) {
							// A new list is created each time field 2 arrives, so a repeated field
							// 2 replaces rather than merges; exactly list.Count bytes follow, e.g.
							// a header with count 3 then bytes 4, 0, 7 yields [4, 0, 7].
							GameCarUgrList = new List<byte>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								byte elem;
								elem = iprot.ReadByte();
								GameCarUgrList.Add(elem);
							}
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							EngineAccessoryID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							TurboAccessoryID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							IntakeAccessoryID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							TransmissionAccessoryID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							CarColor = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GameAvatarID = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						// Level is a 32-bit field here, while RequestExitRacing carries its level
						// as a single byte, so the two are not interchangeable on the wire.
						if (field.Type == Thrift.Protocol.TType.I32) {
							Level = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RandomAIData");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// An explicitly set zero is still written, because the test is on the flag and not on
			// the value; GameCarID = 0 produces field 1 with value 0.
			if (__isset.gameCarID) {
				field.Name = "gameCarID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GameCarID);
				oprot.WriteFieldEnd();
			}
			// An empty but non-null list is still written, as a header with count 0 and no
			// elements.
			if (GameCarUgrList != null && __isset.gameCarUgrList) {
				field.Name = "gameCarUgrList";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// The header declares Byte elements and the current count, which Read relies
					// on to know how many bytes to consume; e.g. [2, 9] writes a (Byte, 2) header
					// then 2 and 9.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, GameCarUgrList.Count));
					foreach (byte elem in GameCarUgrList)
					{
						oprot.WriteByte(elem);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.engineAccessoryID) {
				field.Name = "engineAccessoryID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(EngineAccessoryID);
				oprot.WriteFieldEnd();
			}
			if (__isset.turboAccessoryID) {
				field.Name = "turboAccessoryID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TurboAccessoryID);
				oprot.WriteFieldEnd();
			}
			if (__isset.intakeAccessoryID) {
				field.Name = "intakeAccessoryID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(IntakeAccessoryID);
				oprot.WriteFieldEnd();
			}
			if (__isset.transmissionAccessoryID) {
				field.Name = "transmissionAccessoryID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TransmissionAccessoryID);
				oprot.WriteFieldEnd();
			}
			if (__isset.carColor) {
				field.Name = "carColor";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(CarColor);
				oprot.WriteFieldEnd();
			}
			if (__isset.gameAvatarID) {
				field.Name = "gameAvatarID";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GameAvatarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Level);
				oprot.WriteFieldEnd();
			}
			// The stop marker is what ends the Read loop on the other side, including when this
			// struct is nested inside another message.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
