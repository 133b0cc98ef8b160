/*
 * Carries a list of string IDs as Thrift field 1 of type List. Setting IdList flags it; Write
 * emits it only when flagged and non-null, as a String list header with the count, each element in
 * list order, then a stop marker. Read rebuilds a new list from the stream through the same
 * setter.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{
  [System.Serializable]
  public class ChallengeIDList : Thrift.Protocol.TBase
  {
    [System.Serializable]
    public struct Isset {
      public bool idList;
    }

    /// <summary>
    /// Element order is kept exactly as read or added, and duplicates are kept.
    /// </summary>
    private System.Collections.Generic.List<string> _idList;

    public Isset __isset;

    public ChallengeIDList() {
    }

    public System.Collections.Generic.List<string> IdList {
      get {
        return _idList;
      }
      set {
        __isset.idList = true;
        this._idList = value;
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
                // A new list replaces any earlier one before elements are added, so a repeated
                // field 1 keeps only its last occurrence.
                IdList = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list56 = iprot.ReadListBegin();
                // Runs exactly the count given by the list header; a count of 0 yields an empty,
                // but flagged, list.
                for( int _i57 = 0; _i57 < _list56.Count; ++_i57)
                {
                  string _elem58;
                  _elem58 = null;
                  _elem58 = iprot.ReadString();
                  IdList.Add(_elem58);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeIDList");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (IdList != null && __isset.idList) {
        field.Name = "idList";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken from IdList.Count before the loop, so the list must not
          // change during Write, or the count and the written elements would disagree.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, IdList.Count));
          foreach (string _iter59 in IdList)          {
            oprot.WriteString(_iter59);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChallengeIDList(");
      __sb.Append("IdList: ");
      // Appends the List's own ToString text, not its elements.
      __sb.Append(IdList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
