/*
 * Holds a string rank and a nested Award, mvpAccount, for exchange over a Thrift protocol. Each
 * setter flags its field in __isset. Write sends fields 1 and 2 only when they are flagged and
 * non-null, handing the Award's body to its own Write. Read reverses this by dispatching on field
 * ID and passing the stream to a fresh Award's Read.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class PublishRankEnd : Thrift.Protocol.TBase
	{
		private string _rank;
		private Lantevan.Jallabex.Protocol.GameData.Award _mvpAccount;
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				rank;
			public bool
				mvpAccount;
		}
		
		public PublishRankEnd() {
		}
		
		public string Rank
		{
			get
			{
				return _rank;
			}
			set
			{
				this.__isset.rank = true;
				this._rank = value;
			}
		}
		
		public Lantevan.Jallabex.Protocol.GameData.Award MvpAccount
		{
			get
			{
				return _mvpAccount;
			}
			set
			{
				this.__isset.mvpAccount = true;
				this._mvpAccount = value;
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
						if (field.Type == Thrift.Protocol.TType.String) {
							Rank = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							// A new Award is made for each field 2 met, so a repeated field 2
							// replaces the earlier object rather than merging into it. The nested
							// Read has to consume exactly its own struct, up to its stop marker,
							// or this loop reads the next field header from the wrong place.
							MvpAccount = new Lantevan.Jallabex.Protocol.GameData.Award();
							MvpAccount.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PublishRankEnd");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			if (Rank != null && __isset.rank) {
				field.Name = "rank";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Rank);
				oprot.WriteFieldEnd();
			}
			if (MvpAccount != null && __isset.mvpAccount) {
				field.Name = "mvpAccount";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				MvpAccount.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
