/*
 * Carries the join-elimination response, made of two optional nested structs: an
 * EliminationRacingDetail at ID 1 and a RacingTierDetail at ID 2. Setters flag presence in
 * __isset. Write sends a struct only when it is both flagged and non-null, delegating its body to
 * that struct's own Write. Read allocates a new instance for each incoming struct field and
 * delegates to its Read.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceElimination
{
  [Serializable]
  public class ResponseJoinElimination : TBase
  {
    private EliminationRacingDetail _racingDetail;
    private global::Lantevan.Jallabex.Protocol.Race.RacingTierDetail _tierDetail;

    /// <summary>
    /// Both flags are false on a new object, so writing it unchanged emits only the stop marker.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool racingDetail;
      public bool tierDetail;
    }

    public ResponseJoinElimination()
    {
    }

    public EliminationRacingDetail RacingDetail
    {
      get
      {
        return this._racingDetail;
      }
      set
      {
        this.__isset.racingDetail = true;
        this._racingDetail = value;
      }
    }

    public global::Lantevan.Jallabex.Protocol.Race.RacingTierDetail TierDetail
    {
      get
      {
        return this._tierDetail;
      }
      set
      {
        this.__isset.tierDetail = true;
        this._tierDetail = value;
      }
    }

    /// <summary>
    /// A repeated ID 1 or 2 replaces the earlier instance, and a struct absent from the stream
    /// keeps whatever this object already held.
    /// </summary>
    public void Read (TProtocol iprot)
    {
            iprot.ReadStructBegin();
            while (true) {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop) {
                    break;
                }
                switch (field.ID) {
                    case 1:
                        if (field.Type == TType.Struct) {
                                // Assigned before reading, so the flag is set even if the nested
                                // Read fails partway.
                                this.RacingDetail = new EliminationRacingDetail();
                                this.RacingDetail.Read(iprot);
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.Struct) {
                                this.TierDetail = new global::Lantevan.Jallabex.Protocol.Race.RacingTierDetail();
                                this.TierDetail.Read(iprot);
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs are skipped so the loop stays on field boundaries.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("ResponseJoinElimination");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // Assigning null sets the flag, but this null check keeps the field off the wire.
            if (this.RacingDetail != null && this.__isset.racingDetail) {
              field.Name = "racingDetail";
              field.Type = TType.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.RacingDetail.Write(oprot);
              oprot.WriteFieldEnd();
            }
            if (this.TierDetail != null && this.__isset.tierDetail) {
              field.Name = "tierDetail";
              field.Type = TType.Struct;
              field.ID = 2;
              oprot.WriteFieldBegin(field);
              this.TierDetail.Write(oprot);
              oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Nested structs print through their own ToString, and null ones as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("ResponseJoinElimination(");
            __sb.Append("RacingDetail: ");
            __sb.Append(this.RacingDetail== null ? "<null>" : this.RacingDetail.ToString());
            __sb.Append(",TierDetail: ");
            __sb.Append(this.TierDetail== null ? "<null>" : this.TierDetail.ToString());
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
