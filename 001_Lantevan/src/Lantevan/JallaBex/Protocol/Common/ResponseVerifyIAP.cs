/*
 * Returns two lists of VerifyResult, one for the player and one for a friend, as Thrift list
 * fields 1 and 2. Read builds each list by creating a VerifyResult for every announced element and
 * letting it read its own nested struct. Write frames each non-null flagged list with a Struct
 * header and its count. The setters keep the presence flags that Write relies on.
 */
using System;
using System.Collections.Generic;

namespace Lantevan.JallaBex.Protocol.Common
{
	[Serializable]
	public class ResponseVerifyIAP : Thrift.Protocol.TBase
	{
		private List<VerifyResult> _forPlayer;
		private List<VerifyResult> _forFriend;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				forPlayer;
			public bool
				forFriend;
		}
		
		public ResponseVerifyIAP() {
		}
		
		public List<VerifyResult> forPlayer
		{
			get
			{
				return _forPlayer;
			}
			set
			{
				this.__isset.forPlayer = true;
				this._forPlayer = value;
			}
		}
		
		public List<VerifyResult> forFriend
		{
			get
			{
				return _forFriend;
			}
			set
			{
				this.__isset.forFriend = true;
				this._forFriend = value;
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
							// The list replaces whatever forPlayer held before. Assigning it first
							// sets the flag even when the count is 0, so an empty list from the
							// wire is written back as an empty list.
							forPlayer = new List<VerifyResult>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							// Exactly list.Count nested structs are read before ReadListEnd, so
							// each element read must consume its struct completely to keep the
							// stream aligned.
							for (int i = 0; i < list.Count; ++i)
							{
								VerifyResult elem;
								elem = new VerifyResult();
								elem.Read(iprot);
								forPlayer.Add(elem);
							}
							iprot.ReadListEnd();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.List) {
							// These are the same steps as field 1, applied to forFriend. The two
							// lists are independent and either may be absent, in which case that
							// property stays null on a fresh instance.
							forFriend = new List<VerifyResult>();
							Thrift.Protocol.TList list = iprot.ReadListBegin();
							for (int i = 0; i < list.Count; ++i)
							{
								VerifyResult elem;
								elem = new VerifyResult();
								elem.Read(iprot);
								forFriend.Add(elem);
							}
							iprot.ReadListEnd();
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResponseVerifyIAP");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (forPlayer != null && __isset.forPlayer) {
				field.Name = "forPlayer";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, forPlayer.Count));
					foreach (VerifyResult elem in forPlayer)
					{
						elem.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			// A flagged but null list is omitted. For example, forPlayer with two results and
			// forFriend null produce only field 1, with a count of 2.
			if (forFriend != null && __isset.forFriend) {
				field.Name = "forFriend";
				field.Type = Thrift.Protocol.TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, forFriend.Count));
					foreach (VerifyResult elem in forFriend)
					{
						elem.Write(oprot);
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
