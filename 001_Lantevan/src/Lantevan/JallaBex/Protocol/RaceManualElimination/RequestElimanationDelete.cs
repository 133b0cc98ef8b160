/*
 * Carries a delete request holding one racing identifier string at field ID 1, read from and
 * written to a Thrift protocol. The setter marks presence in __isset, and Write sends the field
 * only when it is both flagged and non-null. Read assigns the field through the setter when an ID
 * 1 String field arrives.
 */
using System;
using Thrift.Protocol;

namespace Lantevan.Jallabex.Protocol.RaceManualElimination
{
  [Serializable]
  public class RequestElimanationDelete : TBase
  {
    private string _racingUuid;

    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool racingUuid;
    }

    public RequestElimanationDelete()
    {
    }

    public string RacingUuid
    {
      get
      {
        return this._racingUuid;
      }
      set
      {
        this.__isset.racingUuid = true;
        this._racingUuid = value;
      }
    }

    /// <summary>
    /// Any field other than a String at ID 1 is skipped; if none arrives, RacingUuid keeps its
    /// previous value.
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
                        if (field.Type == TType.String) {
                                this.RacingUuid = iprot.ReadString();
                        } else { 
                                TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("RequestElimanationDelete");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // If RacingUuid is null or was never assigned, only the stop marker is written, giving
            // an empty struct.
            if (this.RacingUuid != null && this.__isset.racingUuid) {
              field.Name = "racingUuid";
              field.Type = TType.String;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(this.RacingUuid);
              oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints nothing after the label when RacingUuid is null.
    /// </summary>
    public override string ToString() {
            System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestElimanationDelete(");
            __sb.Append("RacingUuid: ");
            __sb.Append(this.RacingUuid);
            __sb.Append(")");
            return __sb.ToString();
    }
  }

}
