/*
 * Describes a request made of a racing UUID string and two ints, First and Last, serialized
 * through a Thrift protocol. Each property setter records presence in __isset, and Write checks
 * those flags to decide which of fields 1 to 3 to emit. Read restores only the fields found in the
 * stream, so a reused instance keeps older values for any field the stream lacks.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class ReqRankList : Thrift.Protocol.TBase
	{
		private string _racingUUID;
		private int _first;
		private int _last;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				racingUUID;
			public bool
				first;
			public bool
				last;
		}
		
		public ReqRankList() {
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
		
		public int First
		{
			get
			{
				return _first;
			}
			set
			{
				this.__isset.first = true;
				this._first = value;
			}
		}
		
		public int Last
		{
			get
			{
				return _last;
			}
			set
			{
				this.__isset.last = true;
				this._last = value;
			}
		}

		/// <summary>
		/// Read does not reset the object first. It only overwrites properties whose field ID and
		/// wire type match, and silently skips the rest.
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
						if (field.Type == Thrift.Protocol.TType.String) {
							RacingUUID = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							First = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Last = iprot.ReadI32();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqRankList");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (RacingUUID != null && __isset.racingUUID) {
				field.Name = "racingUUID";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(RacingUUID);
				oprot.WriteFieldEnd();
			}
			// Because an int cannot be null, sending First depends only on its flag. An instance
			// built with only Last = 9 writes field 3 alone, and a reader then sees First as 0
			// with its flag false.
			if (__isset.first) {
				field.Name = "first";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(First);
				oprot.WriteFieldEnd();
			}
			if (__isset.last) {
				field.Name = "last";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Last);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
