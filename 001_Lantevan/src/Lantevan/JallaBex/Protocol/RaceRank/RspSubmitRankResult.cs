/*
 * Holds two optional nested structs, a PVPAward under field ID 1 and a LvUpResult under ID 2, and
 * moves them to and from a Thrift protocol. Each property setter raises its flag in __isset. Write
 * emits only fields that are both flagged and non-null. Read fills fields through those same
 * setters, so a decoded object reports exactly which fields arrived.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceRank
{
	[Serializable]
	public class RspSubmitRankResult : Thrift.Protocol.TBase
	{
		private Lantevan.JallaBex.Protocol.Common.PVPAward _rankingAward;
		private Lantevan.JallaBex.Protocol.Common.LvUpResult _lvUp;
		/// <summary>
		/// One flag per field. It is false until a setter runs, and it stays true even if the value
		/// set later is null.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool
				rankingAward;
			public bool
				lvUp;
		}
		
		public RspSubmitRankResult() {
		}
		
		public Lantevan.JallaBex.Protocol.Common.PVPAward RankingAward
		{
			get
			{
				return _rankingAward;
			}
			set
			{
				this.__isset.rankingAward = true;
				this._rankingAward = value;
			}
		}
		
		public Lantevan.JallaBex.Protocol.Common.LvUpResult LvUp
		{
			get
			{
				return _lvUp;
			}
			set
			{
				this.__isset.lvUp = true;
				this._lvUp = value;
			}
		}

		/// <summary>
		/// Consumes fields until the Stop marker. A field is kept only when both its ID and its
		/// wire type match; otherwise Skip discards its bytes, so unknown or mistyped fields don't
		/// derail the stream. Fields missing from the input keep whatever value this object already
		/// held.
		/// </summary>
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
							RankingAward = new Lantevan.JallaBex.Protocol.Common.PVPAward();
							RankingAward.Read(iprot);
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.Struct) {
							LvUp = new Lantevan.JallaBex.Protocol.Common.LvUpResult();
							LvUp.Read(iprot);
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
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RspSubmitRankResult");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			field = new Thrift.Protocol.TField();
			// Both checks are needed: an award that is flagged but null is left out rather than
			// dereferenced.
			if (RankingAward != null && __isset.rankingAward) {
				field.Name = "rankingAward";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				RankingAward.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (LvUp != null && __isset.lvUp) {
				field.Name = "lvUp";
				field.Type = Thrift.Protocol.TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				LvUp.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
