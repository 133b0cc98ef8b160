/*
 * Wraps a list of gift package records for Thrift transfer and hands each element's encoding to
 * GiftPackageBean. Read builds a new list and has each element read itself from the same protocol
 * in turn. Write emits a struct-typed list header with the count, then lets each element write
 * itself. As in the element type, the list is written only when its flag is set and it is not
 * null.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class GiftPackages : Thrift.Protocol.TBase
	{
		private List<GiftPackageBean> _packages;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				packages;
		}
		
		public GiftPackages() {
		}
		
		/// <summary>
		/// Setting the list, even to null, raises the flag. The instance keeps the caller's list
		/// object, so later edits to that list appear in the next Write.
		/// </summary>
		public List<GiftPackageBean> packages
		{
			get
			{
				return _packages;
			}
			set
			{
				this.__isset.packages = true;
				this._packages = value;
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
						if (field.Type == Thrift.Protocol.TType.List) {
							{
								packages = new List<GiftPackageBean>();
								Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
								for (int _i0 = 0; _i0 < _list0.Count; ++_i0)
								{
									GiftPackageBean _elem0;
									// Each element starts as a fresh record, so its flags reflect
									// only the fields present in its part of the input.
									_elem0 = new GiftPackageBean();
									_elem0.Read(iprot);
									packages.Add(_elem0);
								}
								iprot.ReadListEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftPackages");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (packages != null && __isset.packages) {
				field.Name = "packages";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, packages.Count));
					foreach (GiftPackageBean _iter1 in packages)
					{
						// Each element writes its own complete struct, with its own stop marker,
						// nested inside this list.
						_iter1.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
