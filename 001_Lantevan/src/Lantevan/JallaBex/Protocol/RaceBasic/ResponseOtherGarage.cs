/*
 * Holds a reply made of three optional fields: a UserInfo struct, an int timeLeftOfPraise and a
 * CarInfo struct. Read dispatches on IDs 1 to 3 and lets each nested struct read itself from the
 * shared protocol. It skips unknown IDs and mismatched wire types. Write emits the two structs
 * only when their flag is set and they are non-null, and the int on its flag alone.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class ResponseOtherGarage : Thrift.Protocol.TBase
	{
		private UserInfo _userInfo;
		private int _timeLeftOfPraise;
		private CarInfo _sprofile;
		/// <summary>
		/// The setters raise these flags even for null assignments. Write's null checks keep a null
		/// struct from being written.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				userInfo;
			public bool
				timeLeftOfPraise;
			public bool
				sprofile;
		}
		
		public ResponseOtherGarage() {
		}
		
		public UserInfo userInfo
		{
			get
			{
				return _userInfo;
			}
			set
			{
				this.__isset.userInfo = true;
				this._userInfo = value;
			}
		}
		
		public int timeLeftOfPraise
		{
			get
			{
				return _timeLeftOfPraise;
			}
			set
			{
				this.__isset.timeLeftOfPraise = true;
				this._timeLeftOfPraise = value;
			}
		}
		
		public CarInfo Sprofile
		{
			get
			{
				return _sprofile;
			}
			set
			{
				this.__isset.sprofile = true;
				this._sprofile = value;
			}
		}

		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				// TType.Stop is the only exit from this loop. A stream that ends without it leaves
				// the failure to the protocol's own read calls.
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							userInfo = new UserInfo();
							userInfo.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							timeLeftOfPraise = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// The property Sprofile maps to the wire name sprofile at field 3.
							// Renaming the property alone does not change the wire format, which
							// depends only on the ID and the name string in Write.
							Sprofile = new CarInfo();
							Sprofile.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseOtherGarage");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (userInfo != null && __isset.userInfo) {
				field.Name = "userInfo";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				userInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			// timeLeftOfPraise = 0 is sent once assigned, whereas a value that was never assigned
			// is left out.
			if (__isset.timeLeftOfPraise) {
				field.Name = "timeLeftOfPraise";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(timeLeftOfPraise);
				oprot.WriteFieldEnd();
			}
			if (Sprofile != null && __isset.sprofile) {
				field.Name = "sprofile";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				Sprofile.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
