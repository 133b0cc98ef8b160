/*
 * Carries eight values (three I32 fields, four Double fields and a final I32) as a Thrift struct
 * keyed by IDs 1 to 8. Each setter marks its field present in __isset. Read decodes only those
 * fields whose wire type matches the expected one, and Write sends only fields whose flag is set,
 * in ascending ID order. A default instance therefore round-trips as an empty struct, and a partly
 * filled one carries just the fields that were assigned.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic
{
	[Serializable]
	public class VIPFavour : Thrift.Protocol.TBase
	{
		private int _lv;
		private int _LastDay;
		private int _GoldReward;
		private double _SpReduce;
		private double _ShopDiscounts;
		private double _BlackmarketDiscounts;
		private double _BlackmarketRefreshDiscounts;
		private int _RacingTicketReward;
		/// <summary>
		/// Presence flags in the same order as the fields. They start all false, because the
		/// struct's bools default to false.
		/// </summary>
		public Isset __isset;
		[Serializable]
		public struct Isset {
			/// <summary>
			/// Flags are declared together but are independent; each is raised only by its own
			/// property setter.
			/// </summary>
			public bool
				lv,
				LastDay,
				GoldReward,
				SpReduce,
				ShopDiscounts,
				BlackmarketDiscounts,
				BlackmarketRefreshDiscounts,
				RacingTicketReward;
		}
		
		public VIPFavour() {
		}
		
		public int lv
		{
			get
			{
				return _lv;
			}
			set
			{
				this.__isset.lv = true;
				this._lv = value;
			}
		}
		
		public int LastDay
		{
			get
			{
				return _LastDay;
			}
			set
			{
				this.__isset.LastDay = true;
				this._LastDay = value;
			}
		}
		
		public int GoldReward
		{
			get
			{
				return _GoldReward;
			}
			set
			{
				this.__isset.GoldReward = true;
				this._GoldReward = value;
			}
		}
		
		public double SpReduce
		{
			get
			{
				return _SpReduce;
			}
			set
			{
				this.__isset.SpReduce = true;
				this._SpReduce = value;
			}
		}
		
		public double ShopDiscounts
		{
			get
			{
				return _ShopDiscounts;
			}
			set
			{
				this.__isset.ShopDiscounts = true;
				this._ShopDiscounts = value;
			}
		}
		
		public double BlackmarketDiscounts
		{
			get
			{
				return _BlackmarketDiscounts;
			}
			set
			{
				this.__isset.BlackmarketDiscounts = true;
				this._BlackmarketDiscounts = value;
			}
		}
		
		public double BlackmarketRefreshDiscounts
		{
			get
			{
				return _BlackmarketRefreshDiscounts;
			}
			set
			{
				this.__isset.BlackmarketRefreshDiscounts = true;
				this._BlackmarketRefreshDiscounts = value;
			}
		}
		
		public int RacingTicketReward
		{
			get
			{
				return _RacingTicketReward;
			}
			set
			{
				this.__isset.RacingTicketReward = true;
				this._RacingTicketReward = value;
			}
		}

		/// <summary>
		/// Reads headers until Stop. An unknown ID, or a known ID carrying the wrong wire type, is
		/// skipped, so that property keeps its default and its flag stays false. For example, field
		/// 4 sent as I32 leaves SpReduce at 0.0 and unflagged.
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
						if (field.Type == Thrift.Protocol.TType.I32) {
							lv = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							LastDay = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GoldReward = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						// Fields 4 to 7 are 64-bit doubles, so they are read with ReadDouble
						// rather than ReadI32; a mismatch falls through to Skip.
						if (field.Type == Thrift.Protocol.TType.Double) {
							SpReduce = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.Double) {
							ShopDiscounts = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.Double) {
							BlackmarketDiscounts = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.Double) {
							BlackmarketRefreshDiscounts = iprot.ReadDouble();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							RacingTicketReward = iprot.ReadI32();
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
		
		/// <summary>
		/// Writes the fields in ID order. For example, if only GoldReward = 100 was set, the output
		/// is one I32 field with ID 3 and value 100, then Stop.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("VIPFavour");
			oprot.WriteStructBegin(struc);
			Thrift.Protocol.TField field;
			// One TField instance is reused for every header. Name, Type and ID are all
			// overwritten before each WriteFieldBegin, so no value carries over between fields.
			field = new Thrift.Protocol.TField();
			// Value-type fields have no null check; the flag alone decides, so a deliberately set
			// 0 is still sent.
			if (__isset.lv) {
				field.Name = "lv";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(lv);
				oprot.WriteFieldEnd();
			}
			if (__isset.LastDay) {
				field.Name = "LastDay";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(LastDay);
				oprot.WriteFieldEnd();
			}
			if (__isset.GoldReward) {
				field.Name = "GoldReward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(GoldReward);
				oprot.WriteFieldEnd();
			}
			// From here to field 7 the wire type is Double, and it must match the type Read
			// expects for the same ID.
			if (__isset.SpReduce) {
				field.Name = "SpReduce";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(SpReduce);
				oprot.WriteFieldEnd();
			}
			if (__isset.ShopDiscounts) {
				field.Name = "ShopDiscounts";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(ShopDiscounts);
				oprot.WriteFieldEnd();
			}
			if (__isset.BlackmarketDiscounts) {
				field.Name = "BlackmarketDiscounts";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(BlackmarketDiscounts);
				oprot.WriteFieldEnd();
			}
			if (__isset.BlackmarketRefreshDiscounts) {
				field.Name = "BlackmarketRefreshDiscounts";
				field.Type = Thrift.Protocol.TType.Double;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteDouble(BlackmarketRefreshDiscounts);
				oprot.WriteFieldEnd();
			}
			// The last field switches back to I32 even though it follows the doubles; Read checks
			// I32 for ID 8 as well.
			if (__isset.RacingTicketReward) {
				field.Name = "RacingTicketReward";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(RacingTicketReward);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	}
}
