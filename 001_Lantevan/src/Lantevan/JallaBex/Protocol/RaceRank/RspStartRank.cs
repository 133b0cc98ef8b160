/*
 * Describes a response of eight fields for Thrift serialization. It holds four ints (m_oppentId,
 * m_avatarId, m_conAchieveWinCount and m_heart), two strings (m_nickName and
 * m_hasActivateMoleculeCoin), a nested CarInfo m_losserCar and a nested CarReplayData m_firstCar.
 * Property setters record presence in __isset. Read dispatches on field IDs 1 to 8 and hands
 * nested structs to fresh objects' Read methods. Write emits flagged fields in ID order and
 * delegates nested bodies to their Write.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class RspStartRank : Thrift.Protocol.TBase
	{
		private int _m_oppentId;
		private string _m_nickName;
		private int _m_avatarId;
		private int _m_conAchieveWinCount;
		/// <summary>
		/// Held and sent as a string, not as a Thrift bool. Read accepts only the String type for
		/// field 5 and skips anything else.
		/// </summary>
		private string _m_hasActivateMoleculeCoin;
		private int _m_heart;
		private Lantevan.Jallabex.Protocol.RaceBasic.CarInfo _m_losserCar;
		private Lantevan.Jallabex.Protocol.Race.CarReplayData _m_firstCar;
		/// <summary>
		/// Holds one flag per field, raised by the matching setter and checked by Write. Read
		/// raises them indirectly because it assigns through the properties.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				m_oppentId;
			public bool
				m_nickName;
			public bool
				m_avatarId;
			public bool
				m_conAchieveWinCount;
			public bool
				m_hasActivateMoleculeCoin;
			public bool
				m_heart;
			public bool
				m_losserCar;
			public bool
				m_firstCar;
		}
		
		public RspStartRank() {
		}
		
		public int m_oppentId
		{
			get
			{
				return _m_oppentId;
			}
			set
			{
				this.__isset.m_oppentId = true;
				this._m_oppentId = value;
			}
		}
		
		public string m_nickName
		{
			get
			{
				return _m_nickName;
			}
			set
			{
				this.__isset.m_nickName = true;
				this._m_nickName = value;
			}
		}
		
		public int m_avatarId
		{
			get
			{
				return _m_avatarId;
			}
			set
			{
				this.__isset.m_avatarId = true;
				this._m_avatarId = value;
			}
		}
		
		public int m_conAchieveWinCount
		{
			get
			{
				return _m_conAchieveWinCount;
			}
			set
			{
				this.__isset.m_conAchieveWinCount = true;
				this._m_conAchieveWinCount = value;
			}
		}
		
		public string m_hasActivateMoleculeCoin
		{
			get
			{
				return _m_hasActivateMoleculeCoin;
			}
			set
			{
				this.__isset.m_hasActivateMoleculeCoin = true;
				this._m_hasActivateMoleculeCoin = value;
			}
		}
		
		public int m_heart
		{
			get
			{
				return _m_heart;
			}
			set
			{
				this.__isset.m_heart = true;
				this._m_heart = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.RaceBasic.CarInfo m_losserCar
		{
			get
			{
				return _m_losserCar;
			}
			set
			{
				this.__isset.m_losserCar = true;
				this._m_losserCar = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.Race.CarReplayData m_firstCar
		{
			get
			{
				return _m_firstCar;
			}
			set
			{
				this.__isset.m_firstCar = true;
				this._m_firstCar = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// Stream order does not matter: fields may arrive in any order or be absent, since
				// each is matched by ID. A field ID above 8 falls to the default branch and is
				// skipped whole, including any nested struct or container.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_oppentId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							m_nickName = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_avatarId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_conAchieveWinCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.String) {
							m_hasActivateMoleculeCoin = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							m_heart = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// Each nested car object is created fresh and reads its own struct
							// body. This leaves the stream positioned at this struct's next field
							// header.
							m_losserCar = new Lantevan.Jallabex.Protocol.RaceBasic.CarInfo();
							m_losserCar.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							m_firstCar = new Lantevan.Jallabex.Protocol.Race.CarReplayData();
							m_firstCar.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspStartRank");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Int fields go out on the flag alone. After m_heart = 0 the output carries field 6
			// with 0, while an instance that never set m_heart omits field 6.
			if (__isset.m_oppentId) {
				field.Name = "m_oppentId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_oppentId);
				oprot.WriteFieldEnd();
			}
			// String and struct fields need both a flag and a non-null value. A null nickname
			// assigned through the setter is flagged but still left out of the output.
			if (m_nickName != null && __isset.m_nickName) {
				field.Name = "m_nickName";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(m_nickName);
				oprot.WriteFieldEnd();
			}
			if (__isset.m_avatarId) {
				field.Name = "m_avatarId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_avatarId);
				oprot.WriteFieldEnd();
			}
			if (__isset.m_conAchieveWinCount) {
				field.Name = "m_conAchieveWinCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_conAchieveWinCount);
				oprot.WriteFieldEnd();
			}
			if (m_hasActivateMoleculeCoin != null && __isset.m_hasActivateMoleculeCoin) {
				field.Name = "m_hasActivateMoleculeCoin";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(m_hasActivateMoleculeCoin);
				oprot.WriteFieldEnd();
			}
			if (__isset.m_heart) {
				field.Name = "m_heart";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(m_heart);
				oprot.WriteFieldEnd();
			}
			// The two nested cars are written last, as IDs 7 and 8. Each is framed by
			// WriteFieldBegin and WriteFieldEnd around the nested object's own struct markers.
			if (m_losserCar != null && __isset.m_losserCar) {
				field.Name = "m_losserCar";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				m_losserCar.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (m_firstCar != null && __isset.m_firstCar) {
				field.Name = "m_firstCar";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				m_firstCar.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// A single stop marker closes the field list however many fields were emitted. With no
			// flagged fields, the struct is just begin, stop and end.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
