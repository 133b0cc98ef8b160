/*
 * Carries four 32-bit amounts and two nested structs as a Thrift struct with field IDs 1 to 6.
 * Each property setter records presence in __isset. Read parses fields in whatever order the
 * stream gives and assigns them through those setters, and Write emits the flagged fields in fixed
 * ID order. The struct-typed fields updateTask and favour also need a non-null value to be
 * written, while the integer fields are written whenever flagged, even at 0.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RspCollectTaskAward : Thrift.Protocol.TBase
	{
		private int _getMoney;
		private int _getDiamond;
		private int _winExp;
		private int _getReputation;
		private TaskDetail _updateTask;
		private VIPFavour _favour;
		/// <summary>
		/// One flag per field, all false on construction. Only the property setters turn them on,
		/// and nothing in this class turns them off, so clearing a flag directly is how a caller
		/// drops an already-set field from Write's output.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				getMoney;
			public bool
				getDiamond;
			public bool
				winExp;
			public bool
				getReputation;
			public bool
				updateTask;
			public bool
				favour;
		}
		
		public RspCollectTaskAward() {
		}
		
		/// <summary>
		/// Each property shares its name with its Isset flag and with the field name Write puts on
		/// the wire.
		/// </summary>
		public int getMoney
		{
			get
			{
				return _getMoney;
			}
			set
			{
				this.__isset.getMoney = true;
				this._getMoney = value;
			}
		}
		
		public int getDiamond
		{
			get
			{
				return _getDiamond;
			}
			set
			{
				this.__isset.getDiamond = true;
				this._getDiamond = value;
			}
		}
		
		public int winExp
		{
			get
			{
				return _winExp;
			}
			set
			{
				this.__isset.winExp = true;
				this._winExp = value;
			}
		}
		
		public int getReputation
		{
			get
			{
				return _getReputation;
			}
			set
			{
				this.__isset.getReputation = true;
				this._getReputation = value;
			}
		}
		
		public TaskDetail updateTask
		{
			get
			{
				return _updateTask;
			}
			set
			{
				this.__isset.updateTask = true;
				this._updateTask = value;
			}
		}
		
		public VIPFavour favour
		{
			get
			{
				return _favour;
			}
			set
			{
				this.__isset.favour = true;
				this._favour = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				// The loop ends only at the Stop marker; fields may come in any order, and a
				// repeated ID overwrites the earlier value.
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.I32) {
							getMoney = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							getDiamond = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							winExp = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							getReputation = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						// For fields 5 and 6, a new object is created each time the field appears
						// and reads its contents from the same stream, replacing any previous
						// reference.
						if (field.Type == Thrift.Protocol.TType.Struct) {
							updateTask = new TaskDetail();
							updateTask.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							favour = new VIPFavour();
							favour.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspCollectTaskAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Integer fields need only their flag. For example, getMoney = 0 assigned explicitly
			// is written as field 1 with value 0, while a never-assigned getMoney is omitted.
			if (__isset.getMoney) {
				field.Name = "getMoney";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(getMoney);
				oprot.WriteFieldEnd();
			}
			if (__isset.getDiamond) {
				field.Name = "getDiamond";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(getDiamond);
				oprot.WriteFieldEnd();
			}
			if (__isset.winExp) {
				field.Name = "winExp";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(winExp);
				oprot.WriteFieldEnd();
			}
			if (__isset.getReputation) {
				field.Name = "getReputation";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(getReputation);
				oprot.WriteFieldEnd();
			}
			// A struct field is written only when it is flagged and non-null; after Read, both
			// hold whenever field 5 arrived with struct type.
			if (updateTask != null && __isset.updateTask) {
				field.Name = "updateTask";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				updateTask.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (favour != null && __isset.favour) {
				field.Name = "favour";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				favour.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
