/*
 * Carries three optional values, a bool HasSeasonInfo, an int Season and an int Gold, as Thrift
 * fields 1 to 3. The setters record presence in __isset. Read assigns through those setters, so
 * decoded fields count as set, and Write sends each field only when its flag is raised.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponsePickupCar : Thrift.Protocol.TBase
	{
		private bool _hasSeasonInfo;
		private int _season;
		private int _gold;
		/// <summary>
		/// HasSeasonInfo is separate from these presence flags. HasSeasonInfo = false sent over the
		/// wire arrives set but false, while an omitted field 1 leaves __isset.hasSeasonInfo false.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				hasSeasonInfo;
			public bool
				season;
			public bool
				gold;
		}
		
		public ResponsePickupCar() {
		}
		
		public bool HasSeasonInfo
		{
			get
			{
				return _hasSeasonInfo;
			}
			set
			{
				this.__isset.hasSeasonInfo = true;
				this._hasSeasonInfo = value;
			}
		}
		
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
		
		public int Gold
		{
			get
			{
				return _gold;
			}
			set
			{
				this.__isset.gold = true;
				this._gold = value;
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
						if (field.Type == Thrift.Protocol.TType.Bool) {
							// Only a Bool wire type is accepted for field 1, and any other type is
							// skipped.
							HasSeasonInfo = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Season = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Gold = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponsePickupCar");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Nothing here ties Season or Gold to HasSeasonInfo. Each field is written on its own
			// flag, so Season can be sent while HasSeasonInfo is false or absent.
			if (__isset.hasSeasonInfo) {
				field.Name = "hasSeasonInfo";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(HasSeasonInfo);
				oprot.WriteFieldEnd();
			}
			if (__isset.season) {
				field.Name = "season";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Season);
				oprot.WriteFieldEnd();
			}
			if (__isset.gold) {
				field.Name = "gold";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Gold);
				oprot.WriteFieldEnd();
			}
			// Terminates the field list so the reader's loop can stop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
