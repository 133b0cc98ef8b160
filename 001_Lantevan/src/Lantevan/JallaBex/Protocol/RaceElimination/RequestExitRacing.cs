/*
 * Holds a string identifier and a one-byte level as a Thrift struct with field IDs 1 and 2. Each
 * property setter raises its flag in __isset. Write emits only the flagged fields. Read fills the
 * properties through those same setters, so a value passed through Write and then Read arrives
 * with its flag already set.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
	[Serializable]
	public class RequestExitRacing : Thrift.Protocol.TBase
	{
		private string _racingUUID;
		private byte _level;
		/// <summary>
		/// Both flags start false and only the setters raise them, so a property that was never
		/// assigned is left out of Write even though its backing field holds the type's default
		/// value.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				racingUUID;
			public bool
				level;
		}
		
		public RequestExitRacing() {
		}
		
		public string RacingUUID
		{
			get
			{
				return _racingUUID;
			}
			set
			{
				this.__isset.racingUUID = true;
				this._racingUUID = value;
			}
		}
		
		public byte Level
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
				// Unknown IDs, and known IDs arriving with a different wire type, are skipped so
				// the reader stays aligned on the next field header; if an ID repeats, the later
				// value overwrites the earlier one.
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.String) {
							RacingUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Byte) {
							Level = iprot.ReadByte();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestExitRacing");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// The null check drops a flagged but null identifier: after RacingUUID = null the flag
			// is true, yet field 1 is not written and only level, if flagged, precedes the stop
			// marker.
			if (RacingUUID != null && __isset.racingUUID) {
				field.Name = "racingUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RacingUUID);
				oprot.WriteFieldEnd();
			}
			if (__isset.level) {
				field.Name = "level";
				field.Type = Thrift.Protocol.TType.Byte;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteByte(Level);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
