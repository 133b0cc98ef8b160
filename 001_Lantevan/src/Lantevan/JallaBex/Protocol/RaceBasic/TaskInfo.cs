/*
 * Carries a task's display text and reward amounts (two strings, four integers and an optional
 * nested VipTaskInfo) and reads or writes them as a Thrift struct. Setters mark each field in
 * __isset, and Read assigns through those setters. Write emits a field only when its flag is set,
 * and for the strings and vipReward only when the value is also non-null. TaskDetail embeds one of
 * these as its field 5 and delegates to this Read and Write, so the struct markers written here
 * nest inside TaskDetail's own.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class TaskInfo : Thrift.Protocol.TBase
	{
		private string _title;
		private string _localTitle;
		private int _point;
		private int _money;
		private int _gem;
		private int _diamond;
		private VipTaskInfo _vipReward;
		/// <summary>
		/// Flags start false in a new instance because bools in a struct default to false. A flag
		/// becomes true on assignment, and the shown code never resets it.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				title;
			public bool
				localTitle;
			public bool
				point;
			public bool
				money;
			public bool
				gem;
			public bool
				diamond;
			public bool
				vipReward;
		}
		
		public TaskInfo() {
		}
		
		/// <summary>
		/// Assigning null still sets the flag, but Write ignores a null title, so on the wire a
		/// null title looks the same as an unset one.
		/// </summary>
		public string title
		{
			get
			{
				return _title;
			}
			set
			{
				this.__isset.title = true;
				this._title = value;
			}
		}
		
		public string localTitle
		{
			get
			{
				return _localTitle;
			}
			set
			{
				this.__isset.localTitle = true;
				this._localTitle = value;
			}
		}
		
		public int point
		{
			get
			{
				return _point;
			}
			set
			{
				this.__isset.point = true;
				this._point = value;
			}
		}
		
		public int money
		{
			get
			{
				return _money;
			}
			set
			{
				this.__isset.money = true;
				this._money = value;
			}
		}
		
		public int gem
		{
			get
			{
				return _gem;
			}
			set
			{
				this.__isset.gem = true;
				this._gem = value;
			}
		}
		
		public int diamond
		{
			get
			{
				return _diamond;
			}
			set
			{
				this.__isset.diamond = true;
				this._diamond = value;
			}
		}
		
		public VipTaskInfo vipReward
		{
			get
			{
				return _vipReward;
			}
			set
			{
				this.__isset.vipReward = true;
				this._vipReward = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			// Reads field headers until Stop. IDs 1 to 7 map to the properties below, and each is
			// stored only when its wire type matches.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// If the peer declares title with a different type, the value is skipped
						// and title keeps whatever it already held, possibly from an earlier field
						// with ID 1.
						if (field.Type == Thrift.Protocol.TType.String) {
							title = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.String) {
							localTitle = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							point = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							money = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							gem = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							diamond = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// vipReward is always a new object on read, so a VipTaskInfo that
							// another reference still holds is not changed by this call.
							vipReward = new VipTaskInfo();
							vipReward.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						// Unknown IDs are consumed by Skip, including any nested content, so the
						// next ReadFieldBegin starts at a field header.
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TaskInfo");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Both checks are needed here, because checking the flag alone would pass a null title
			// to WriteString.
			if (title != null && __isset.title) {
				field.Name = "title";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(title);
				oprot.WriteFieldEnd();
			}
			if (localTitle != null && __isset.localTitle) {
				field.Name = "localTitle";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(localTitle);
				oprot.WriteFieldEnd();
			}
			// Integer rewards are written whenever flagged, even when 0. An unflagged money of 0
			// is simply absent, and a reader then sees money as 0 with its flag false.
			if (__isset.point) {
				field.Name = "point";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(point);
				oprot.WriteFieldEnd();
			}
			if (__isset.money) {
				field.Name = "money";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(money);
				oprot.WriteFieldEnd();
			}
			if (__isset.gem) {
				field.Name = "gem";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(gem);
				oprot.WriteFieldEnd();
			}
			if (__isset.diamond) {
				field.Name = "diamond";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(diamond);
				oprot.WriteFieldEnd();
			}
			// The nested struct writes its own begin marker, fields, Stop and end marker between
			// this field's begin and end markers.
			if (vipReward != null && __isset.vipReward) {
				field.Name = "vipReward";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				vipReward.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// The Stop marker terminates the receiver's field loop, and it must come after the
			// last optional field.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
