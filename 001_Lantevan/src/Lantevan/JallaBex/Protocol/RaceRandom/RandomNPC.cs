/*
 * Pairs a string avatar identifier with a 32-bit level as a Thrift struct of two fields. Setters
 * raise the __isset flags, Write emits flagged fields with the string also required to be
 * non-null, and Read fills the properties through the setters. RspInitRandomRace nests it as field
 * 2 by calling its Read and Write.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRandom
{
	[Serializable]
	public class RandomNPC : Thrift.Protocol.TBase
	{
		/// <summary>
		/// The avatar identifier is a string here, unlike the 32-bit GameAvatarID carried by
		/// RandomAIData and ReqSubmitRandomRace.
		/// </summary>
		private string _gameAvatarID;
		private int _level;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				gameAvatarID;
			public bool
				level;
		}
		
		public RandomNPC() {
		}
		
		public string GameAvatarID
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
				// A field of the right ID but the wrong type is skipped, leaving the property at
				// its prior value and its flag unchanged.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							GameAvatarID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RandomNPC");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// A flagged null string is dropped, so setting GameAvatarID = null then writing yields
			// only level, if flagged, and the stop marker.
			if (GameAvatarID != null && __isset.gameAvatarID) {
				field.Name = "gameAvatarID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(GameAvatarID);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Level);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
