/*
 * Holds one task's record (id, category, completion flag, remaining VIP seconds, a nested TaskInfo
 * and a list of TaskVar progress entries) and moves it to and from a Thrift protocol stream. Every
 * property setter raises the matching flag in __isset, and Read fills the object only through
 * those setters. After a read, the flags therefore show which fields the sender actually supplied.
 * Write emits only flagged fields, so a value left at its default is omitted rather than sent as
 * zero or false. The nested TaskInfo and TaskVar objects apply the same rule to their own fields
 * when Read and Write recurse into them.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class TaskDetail : Thrift.Protocol.TBase
	{
		private int _id;
		private int _taskCategoryId;
		private bool _complete;
		private int _vipRemainSeconds;
		private TaskInfo _taskOption;
		private List<TaskVar> _taskProgress;
		/// <summary>
		/// There is one flag per field. The shown code only ever sets flags to true and never
		/// clears them, so once a field is assigned, even to 0, false or null, it stays marked
		/// until someone resets the flag by hand.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				id;
			public bool
				taskCategoryId;
			public bool
				complete;
			public bool
				vipRemainSeconds;
			public bool
				taskOption;
			public bool
				taskProgress;
		}
		
		public TaskDetail() {
		}
		
		/// <summary>
		/// Each property here follows the same pattern: the getter returns the backing field, and
		/// the setter stores the value and marks the field present, even when the value is the
		/// type's default.
		/// </summary>
		public int id
		{
			get
			{
				return _id;
			}
			set
			{
				this.__isset.id = true;
				this._id = value;
			}
		}
		
		public int taskCategoryId
		{
			get
			{
				return _taskCategoryId;
			}
			set
			{
				this.__isset.taskCategoryId = true;
				this._taskCategoryId = value;
			}
		}
		
		public bool complete
		{
			get
			{
				return _complete;
			}
			set
			{
				this.__isset.complete = true;
				this._complete = value;
			}
		}
		
		public int vipRemainSeconds
		{
			get
			{
				return _vipRemainSeconds;
			}
			set
			{
				this.__isset.vipRemainSeconds = true;
				this._vipRemainSeconds = value;
			}
		}
		
		public TaskInfo taskOption
		{
			get
			{
				return _taskOption;
			}
			set
			{
				this.__isset.taskOption = true;
				this._taskOption = value;
			}
		}
		
		public List<TaskVar> taskProgress
		{
			get
			{
				return _taskProgress;
			}
			set
			{
				this.__isset.taskProgress = true;
				this._taskProgress = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			// The loop runs until the Stop marker. Fields may arrive in any order and are matched
			// by numeric ID, not by name, so renaming a property leaves the wire format unchanged
			// but renumbering a case does not.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// A known ID with the wrong wire type is skipped, leaving the property and
						// its flag untouched. For example, an id sent as a string leaves id at 0
						// and __isset.id false.
						if (field.Type == Thrift.Protocol.TType.I32) {
							id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							taskCategoryId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Bool) {
							complete = iprot.ReadBool();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							vipRemainSeconds = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A fresh TaskInfo is created for each occurrence, so a second field 5
							// in the same struct replaces the first instead of merging into it.
							taskOption = new TaskInfo();
							taskOption.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								// The list is replaced, not appended to. A header count of 0 still
								// leaves an empty, flagged list, which Write sends back as a
								// zero-length list.
								taskProgress = new List<TaskVar>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									TaskVar _elem0;
									_elem0 = new TaskVar();
									_elem0.Read(iprot);
									taskProgress.Add(_elem0);
								}
								iprot.ReadListEnd();
							}
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default: 
						// Unknown IDs are skipped whole, so a sender that has extra fields can
						// still be read.
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TaskDetail");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Fields are written in ascending ID order. Value-type fields need only their flag,
			// while the reference fields further down also need a non-null value.
			if (__isset.id) {
				field.Name = "id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(id);
				oprot.WriteFieldEnd();
			}
			if (__isset.taskCategoryId) {
				field.Name = "taskCategoryId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(taskCategoryId);
				oprot.WriteFieldEnd();
			}
			if (__isset.complete) {
				field.Name = "complete";
				field.Type = Thrift.Protocol.TType.Bool;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(complete);
				oprot.WriteFieldEnd();
			}
			if (__isset.vipRemainSeconds) {
				field.Name = "vipRemainSeconds";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(vipRemainSeconds);
				oprot.WriteFieldEnd();
			}
			// A flagged but null taskOption is left out entirely rather than written as an empty
			// struct.
			if (taskOption != null && __isset.taskOption) {
				field.Name = "taskOption";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				taskOption.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (taskProgress != null && __isset.taskProgress) {
				field.Name = "taskProgress";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				{
					// The list header records element type Struct and the current Count, and then
					// each TaskVar writes itself in list order.
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, taskProgress.Count));
					foreach (TaskVar _iter1 in taskProgress)
					{
						_iter1.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// The Stop marker is what ends the reader's loop on the other side, so it must follow
			// the last field.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
