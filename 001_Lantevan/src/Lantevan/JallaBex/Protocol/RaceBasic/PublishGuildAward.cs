/*
 * Carries a single SimpleGuildInfo (field 1), a list of SimpleGuildInfo (field 2) and two
 * integers, seasonid and canaward (fields 3 and 4), in one Thrift struct. Nested structs are
 * decoded and encoded by SimpleGuildInfo's own Read and Write, so this class only supplies the
 * field and list framing around them. Each setter raises its __isset flag. Write sends an integer
 * field whenever it is flagged, but a struct or list field only when it is also non-null. Read
 * goes through the setters, so every field it decodes is flagged for the next Write.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class PublishGuildAward : Thrift.Protocol.TBase
	{
		private SimpleGuildInfo _mysurelist;
		private System.Collections.Generic.List<SimpleGuildInfo> _simplelist;
		private int _seasonid;
		private int _canaward;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				mysurelist;
			public bool
				simplelist;
			public bool
				seasonid;
			public bool
				canaward;
		}
		
		public PublishGuildAward() {
		}
		
		public SimpleGuildInfo mysurelist
		{
			get
			{
				return _mysurelist;
			}
			set
			{
				this.__isset.mysurelist = true;
				this._mysurelist = value;
			}
		}
		
		public System.Collections.Generic.List<SimpleGuildInfo> simplelist
		{
			get
			{
				return _simplelist;
			}
			set
			{
				this.__isset.simplelist = true;
				this._simplelist = value;
			}
		}
		
		public int seasonid
		{
			get
			{
				return _seasonid;
			}
			set
			{
				this.__isset.seasonid = true;
				this._seasonid = value;
			}
		}
		
		public int canaward
		{
			get
			{
				return _canaward;
			}
			set
			{
				this.__isset.canaward = true;
				this._canaward = value;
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
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new SimpleGuildInfo is created before reading, so any previous
							// mysurelist object is replaced, not updated in place.
							mysurelist = new SimpleGuildInfo();
							mysurelist.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// The list is recreated on each read and filled in wire order. A
								// list header with count 0 leaves an empty but non-null list,
								// which Write will still send as an empty list.
								simplelist = new System.Collections.Generic.List<SimpleGuildInfo>();
								Thrift.Protocol.TList list = iprot.ReadListBegin();
								for (int i = 0; i < list.Count; ++i)
								{
									SimpleGuildInfo elem;
									elem = new SimpleGuildInfo();
									elem.Read(iprot);
									simplelist.Add(elem);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							seasonid = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							canaward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs and mismatched types are skipped, so fields 1 to 4 can
					// arrive in any order or be absent.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishGuildAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (mysurelist != null && __isset.mysurelist) {
				field.Name = "mysurelist";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				mysurelist.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (simplelist != null && __isset.simplelist) {
				field.Name = "simplelist";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					// The header carries element type Struct and simplelist.Count, so a list of 3
					// guild infos is written as a header holding 3, followed by three nested
					// structs.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, simplelist.Count));
					foreach (SimpleGuildInfo elem in simplelist)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// Integer fields have no null check; an unassigned seasonid is omitted, while an
			// assigned 0 is written.
			if (__isset.seasonid) {
				field.Name = "seasonid";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(seasonid);
				oprot.WriteFieldEnd();
			}
			if (__isset.canaward) {
				field.Name = "canaward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(canaward);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
