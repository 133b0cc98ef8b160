/*
 * Carries a two-level map, from a 32-bit key to an inner map of 32-bit key to TaskDetail, as field
 * 1 of a Thrift struct. Read rebuilds both levels from nested map headers, with each TaskDetail
 * reading itself from the same stream, and Write mirrors that layout. The setter flags the field
 * in __isset, and Write needs both the flag and a non-null outer map.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class RspQueryTask : Thrift.Protocol.TBase
	{
		private Dictionary<int, Dictionary<int, TaskDetail>> _taskDetails;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				taskDetails;
		}
		
		public RspQueryTask() {
		}
		
		public Dictionary<int, Dictionary<int, TaskDetail>> taskDetails
		{
			get
			{
				return _taskDetails;
			}
			set
			{
				this.__isset.taskDetails = true;
				this._taskDetails = value;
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
						if (field.Type == Thrift.Protocol.TType.Map) {
							{
								// A fresh outer dictionary replaces any earlier one, so a repeated
								// field 1 keeps only its last occurrence.
								taskDetails = new Dictionary<int, Dictionary<int, TaskDetail>>();
								Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
								for (int _i0 = 0; _i0 < _map0.Count; ++_i0)
								{
									int _key0;
									Dictionary<int, TaskDetail> _val0;
									_key0 = iprot.ReadI32();
									{
										_val0 = new Dictionary<int, TaskDetail>();
										Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
										for (int _i1 = 0; _i1 < _map1.Count; ++_i1)
										{
											int _key1;
											TaskDetail _val1;
											_key1 = iprot.ReadI32();
											_val1 = new TaskDetail();
											_val1.Read(iprot);
											// Indexer assignment means a repeated key within one
											// map overwrites the earlier entry instead of
											// throwing.
											_val0[_key1] = _val1;
										}
										iprot.ReadMapEnd();
									}
									taskDetails[_key0] = _val0;
								}
								iprot.ReadMapEnd();
							}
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspQueryTask");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (taskDetails != null && __isset.taskDetails) {
				field.Name = "taskDetails";
				field.Type = Thrift.Protocol.TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// Each header gives key type, value type and count, so the counts must match
					// the entries written. For example, {1: {10: t}} writes an outer header (I32,
					// Map, 1), key 1, an inner header (I32, Struct, 1), key 10, then t's own
					// struct.
					oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Map, taskDetails.Count));
					foreach (int _iter2 in taskDetails.Keys)
					{
						oprot.WriteI32(_iter2);
						{
							oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, taskDetails[_iter2].Count));
							foreach (int _iter3 in taskDetails[_iter2].Keys)
							{
								oprot.WriteI32(_iter3);
								taskDetails[_iter2][_iter3].Write(oprot);
							}
							oprot.WriteMapEnd();
						}
					}
					oprot.WriteMapEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
