/*
 * Carries a map from int keys to long values as Thrift field 1 of type Map. Setting
 * ChallengeTimeMap flags it. Write emits it only when flagged and non-null: a map header with I32
 * key and I64 value types and the entry count, then each key followed by its value. Read fills a
 * fresh Dictionary from the stream through the same setter.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{
  [System.Serializable]
  public class ChallengeTimeList : Thrift.Protocol.TBase
  {
    [System.Serializable]
    public struct Isset {
      public bool challengeTimeMap;
    }

    private System.Collections.Generic.Dictionary<int, long> _challengeTimeMap;

    public Isset __isset;

    public ChallengeTimeList() {
    }

    public System.Collections.Generic.Dictionary<int, long> ChallengeTimeMap {
      get {
        return _challengeTimeMap;
      }
      set {
        __isset.challengeTimeMap = true;
        this._challengeTimeMap = value;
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
                // A fresh dictionary replaces any earlier one, so entries are never merged across
                // reads.
                ChallengeTimeMap = new System.Collections.Generic.Dictionary<int, long>();
                Thrift.Protocol.TMap _map60 = iprot.ReadMapBegin();
                for( int _i61 = 0; _i61 < _map60.Count; ++_i61)
                {
                  int _key62;
                  long _val63;
                  _key62 = iprot.ReadI32();
                  _val63 = iprot.ReadI64();
                  // The indexer overwrites instead of throwing, so if the stream holds a key twice
                  // the last value wins and Count ends up lower than the header count.
                  ChallengeTimeMap[_key62] = _val63;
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeTimeList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ChallengeTimeMap != null && __isset.challengeTimeMap) {
        field.Name = "challengeTimeMap";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I64, ChallengeTimeMap.Count));
          // Entries are written in the Dictionary's enumeration order, which follows no key order;
          // a reader must not rely on sorted keys. Each value is looked up by its key right after
          // the key is written.
          foreach (int _iter64 in ChallengeTimeMap.Keys)          {
            oprot.WriteI32(_iter64);
            oprot.WriteI64(ChallengeTimeMap[_iter64]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChallengeTimeList(");
      __sb.Append("ChallengeTimeMap: ");
      // Appends the Dictionary's own ToString text, not its entries.
      __sb.Append(ChallengeTimeMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
