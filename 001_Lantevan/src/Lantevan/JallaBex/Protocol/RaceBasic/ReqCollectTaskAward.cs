/*
 * Holds two integers, a task category ID and a task ID, as Thrift fields 1 and 2 of a struct named
 * ReqCollectTaskAward. The TaskCategoryId and TaskId setters raise presence flags that Write
 * checks, so only assigned fields are sent. Read walks the fields until the stop marker, fills
 * those whose ID and type match, and skips the rest.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ReqCollectTaskAward : Thrift.Protocol.TBase
	{
		private int _taskCategoryId;
		private int _taskId;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				taskCategoryId;
			public bool
				taskId;
		}
		
		public ReqCollectTaskAward() {
		}
		
		public int TaskCategoryId
		{
			get
			{
				return _taskCategoryId;
			}
			set
			{
				// Raising the flag inside the setter means an explicit 0 is sent while an
				// unassigned value is not, so a reader can tell the two apart through __isset.
				this.__isset.taskCategoryId = true;
				this._taskCategoryId = value;
			}
		}
		
		public int TaskId
		{
			get
			{
				return _taskId;
			}
			set
			{
				this.__isset.taskId = true;
				this._taskId = value;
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
						if (field.Type == Thrift.Protocol.TType.I32) {
							TaskCategoryId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							TaskId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped along with their full nested content, so the
					// next ReadFieldBegin starts at a field boundary.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
		
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ReqCollectTaskAward");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Fields go out in ID order: TaskCategoryId = 2 and TaskId = 14 produce field 1
			// holding 2, then field 2 holding 14, then the stop marker.
			if (__isset.taskCategoryId) {
				field.Name = "taskCategoryId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TaskCategoryId);
				oprot.WriteFieldEnd();
			}
			if (__isset.taskId) {
				field.Name = "taskId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(TaskId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
