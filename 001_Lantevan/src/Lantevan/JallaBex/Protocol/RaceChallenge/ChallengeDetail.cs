/*
 * Holds one race challenge record and moves it to and from a Thrift protocol stream. Each property
 * setter stores its value and raises the matching flag in __isset. Write emits only flagged
 * fields, and for strings and structs only non-null ones, in ascending field-ID order, then a stop
 * marker. Read walks fields until that stop marker, dispatches on the numeric ID, checks the wire
 * type, and assigns through the same setters, so any field read back is flagged again. Nested
 * ChallengeUser and PVPAward values read and write themselves on the same protocol object, between
 * this struct's field begin and end calls.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{
  [System.Serializable]
  public class ChallengeDetail : Thrift.Protocol.TBase
  {
    /// <summary>
    /// One flag per field, all false in a new instance. A flag turns true only through a property
    /// setter, so it records "assigned" rather than "non-default": a score set to 0 is flagged and
    /// still written, while one never assigned is left out of the stream.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool uuid;
      public bool user1;
      public bool user2;
      public bool user1Status;
      public bool user2Status;
      public bool user1ReplayId;
      public bool user2ReplayId;
      public bool inRecord;
      public bool startTime;
      public bool secondRemain;
      public bool user1Award;
      public bool user2Award;
      public bool user1CarScore;
      public bool user2CarScore;
      public bool challengeFriend;
      public bool selfChallengeData;
      public bool attackerData;
    }

    private string _uuid;
    private ChallengeUser _user1;
    private ChallengeUser _user2;
    private Lantevan.Jallabex.Protocol.Race.MathResult _user1Status;
    private Lantevan.Jallabex.Protocol.Race.MathResult _user2Status;
    private string _user1ReplayId;
    private string _user2ReplayId;
    private byte _inRecord;
    private long _startTime;
    private int _secondRemain;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _user1Award;
    private Lantevan.JallaBex.Protocol.Common.PVPAward _user2Award;
    private int _user1CarScore;
    private int _user2CarScore;
    private bool _challengeFriend;
    private ChallengeUser _selfChallengeData;
    private ChallengeUser _attackerData;

    /// <summary>
    /// Public so callers can clear a flag directly to drop a field from the next Write without
    /// touching the stored value; Read never clears flags.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Leaves every reference field null, every number 0, ChallengeFriend false and every flag
    /// false, so Write on a fresh instance emits only the stop marker.
    /// </summary>
    public ChallengeDetail() {
    }

    public string Uuid {
      get {
        return _uuid;
      }
      // Assigning null still sets the flag, but Write also requires a non-null value for strings,
      // so a null Uuid is left out rather than written.
      set {
        __isset.uuid = true;
        this._uuid = value;
      }
    }

    public ChallengeUser User1 {
      get {
        return _user1;
      }
      // Stores the reference itself, so later changes to the ChallengeUser object show up in the
      // next Write of this record.
      set {
        __isset.user1 = true;
        this._user1 = value;
      }
    }

    public ChallengeUser User2 {
      get {
        return _user2;
      }
      set {
        __isset.user2 = true;
        this._user2 = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="Lantevan.Jallabex.Protocol.Race.MathResult"/>
    /// </summary>
    public Lantevan.Jallabex.Protocol.Race.MathResult User1Status {
      get {
        return _user1Status;
      }
      // Any MathResult value is kept, including values outside the enum's named members, since a
      // C# enum is just its underlying integer; Write sends it as that I32.
      set {
        __isset.user1Status = true;
        this._user1Status = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="Lantevan.Jallabex.Protocol.Race.MathResult"/>
    /// </summary>
    public Lantevan.Jallabex.Protocol.Race.MathResult User2Status {
      get {
        return _user2Status;
      }
      set {
        __isset.user2Status = true;
        this._user2Status = value;
      }
    }

    public string User1ReplayId {
      get {
        return _user1ReplayId;
      }
      set {
        __isset.user1ReplayId = true;
        this._user1ReplayId = value;
      }
    }

    public string User2ReplayId {
      get {
        return _user2ReplayId;
      }
      set {
        __isset.user2ReplayId = true;
        this._user2ReplayId = value;
      }
    }

    public byte InRecord {
      get {
        return _inRecord;
      }
      // Stored and written as one Thrift Byte (field 8) whenever flagged, including the default 0.
      set {
        __isset.inRecord = true;
        this._inRecord = value;
      }
    }

    public long StartTime {
      get {
        return _startTime;
      }
      // Carried on the wire as I64 (field 9) with no conversion here; the unit is whatever the
      // sender used.
      set {
        __isset.startTime = true;
        this._startTime = value;
      }
    }

    public int SecondRemain {
      get {
        return _secondRemain;
      }
      // Carried as I32 (field 10); no range check is made, so negative values pass through
      // unchanged.
      set {
        __isset.secondRemain = true;
        this._secondRemain = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="Lantevan.JallaBex.Protocol.Common.PVPAward"/>
    /// </summary>
    public Lantevan.JallaBex.Protocol.Common.PVPAward User1Award {
      get {
        return _user1Award;
      }
      set {
        __isset.user1Award = true;
        this._user1Award = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="Lantevan.JallaBex.Protocol.Common.PVPAward"/>
    /// </summary>
    public Lantevan.JallaBex.Protocol.Common.PVPAward User2Award {
      get {
        return _user2Award;
      }
      set {
        __isset.user2Award = true;
        this._user2Award = value;
      }
    }

    public int User1CarScore {
      get {
        return _user1CarScore;
      }
      set {
        __isset.user1CarScore = true;
        this._user1CarScore = value;
      }
    }

    public int User2CarScore {
      get {
        return _user2CarScore;
      }
      set {
        __isset.user2CarScore = true;
        this._user2CarScore = value;
      }
    }

    public bool ChallengeFriend {
      get {
        return _challengeFriend;
      }
      // A bool is written whenever flagged, so false is sent explicitly once assigned, while an
      // unassigned false is left out.
      set {
        __isset.challengeFriend = true;
        this._challengeFriend = value;
      }
    }

    public ChallengeUser selfChallengeData {
      get {
        return _selfChallengeData;
      }
      set {
        __isset.selfChallengeData = true;
        this._selfChallengeData = value;
      }
    }

    public ChallengeUser attackerData {
      get {
        return _attackerData;
      }
      set {
        __isset.attackerData = true;
        this._attackerData = value;
      }
    }

    /// <summary>
    /// Consumes one struct from iprot. It reads a field header, stops at TType.Stop, otherwise
    /// matches the ID, reads the value if the wire type matches, and skips it if not. Fields absent
    /// from the stream keep whatever value and flag this instance already had, so reusing one
    /// instance for several messages can carry values over. A field ID that appears twice is
    /// assigned twice, and the later value wins.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker that Write emits last; without this break the loop would try to read
        // past the end of the struct.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose ID matches but whose wire type differs is skipped whole, leaving Uuid
            // and its flag as they were, so the stream stays aligned for the next field.
            if (field.Type == Thrift.Protocol.TType.String) {
              Uuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The new object is assigned, and its flag set, before its contents are read; if the
              // nested Read throws, User1 keeps a partly filled ChallengeUser.
              User1 = new ChallengeUser();
              User1.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              User2 = new ChallengeUser();
              User2.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw I32 is cast straight to MathResult; for example, a wire value of 7 becomes
              // (MathResult)7 whether or not the enum names it.
              User1Status = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              User2Status = (Lantevan.Jallabex.Protocol.Race.MathResult)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              User1ReplayId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              User2ReplayId = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              InRecord = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I64) {
              StartTime = iprot.ReadI64();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I32) {
              SecondRemain = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              User1Award = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              User1Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              User2Award = new Lantevan.JallaBex.Protocol.Common.PVPAward();
              User2Award.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.I32) {
              User1CarScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              User2CarScore = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              ChallengeFriend = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              selfChallengeData = new ChallengeUser();
              selfChallengeData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              attackerData = new ChallengeUser();
              attackerData.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by type, so a sender that has more fields than these 17 can
          // still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for every field, matched or skipped, to keep the begin/end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the struct header, then each of the 17 fields in ID order that passes its guard, then
    /// the stop marker and struct end. Reference fields need both the flag and a non-null value.
    /// Value fields need only the flag. The result can be fed back to Read to rebuild an instance
    /// with the same flagged values.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeDetail");
      oprot.WriteStructBegin(struc);
      // One TField is reused for all fields; each block sets Name, Type and ID before
      // WriteFieldBegin, so none of the three can be left stale from the previous field.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Both conditions matter: the flag alone would let a null string reach WriteString, and the
      // null check alone would also emit fields that were never assigned.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      if (User1 != null && __isset.user1) {
        field.Name = "user1";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        User1.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (User2 != null && __isset.user2) {
        field.Name = "user2";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        User2.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Enums and numbers cannot be null, so only the flag decides; an unassigned status is
      // omitted, while an assigned default 0 is written.
      if (__isset.user1Status) {
        field.Name = "user1Status";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)User1Status);
        oprot.WriteFieldEnd();
      }
      if (__isset.user2Status) {
        field.Name = "user2Status";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)User2Status);
        oprot.WriteFieldEnd();
      }
      if (User1ReplayId != null && __isset.user1ReplayId) {
        field.Name = "user1ReplayId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(User1ReplayId);
        oprot.WriteFieldEnd();
      }
      if (User2ReplayId != null && __isset.user2ReplayId) {
        field.Name = "user2ReplayId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(User2ReplayId);
        oprot.WriteFieldEnd();
      }
      if (__isset.inRecord) {
        field.Name = "inRecord";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(InRecord);
        oprot.WriteFieldEnd();
      }
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.secondRemain) {
        field.Name = "secondRemain";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SecondRemain);
        oprot.WriteFieldEnd();
      }
      // Nested award structs open their own struct inside this field and emit their own stop
      // marker before WriteFieldEnd closes the field here.
      if (User1Award != null && __isset.user1Award) {
        field.Name = "user1Award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        User1Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (User2Award != null && __isset.user2Award) {
        field.Name = "user2Award";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        User2Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.user1CarScore) {
        field.Name = "user1CarScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(User1CarScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.user2CarScore) {
        field.Name = "user2CarScore";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(User2CarScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengeFriend) {
        field.Name = "challengeFriend";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ChallengeFriend);
        oprot.WriteFieldEnd();
      }
      if (selfChallengeData != null && __isset.selfChallengeData) {
        field.Name = "selfChallengeData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        selfChallengeData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (attackerData != null && __isset.attackerData) {
        field.Name = "attackerData";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        attackerData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Read loops until it sees this marker, so it must follow the last field and come before
      // WriteStructEnd.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds "ChallengeDetail(Uuid: ...,User1: ...)" style text. Null nested structs print as
    /// "&lt;null&gt;", while a null string appends nothing. Values print regardless of their isset
    /// flags.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChallengeDetail(");
      __sb.Append("Uuid: ");
      __sb.Append(Uuid);
      __sb.Append(",User1: ");
      __sb.Append(User1== null ? "<null>" : User1.ToString());
      __sb.Append(",User2: ");
      __sb.Append(User2== null ? "<null>" : User2.ToString());
      __sb.Append(",User1Status: ");
      __sb.Append(User1Status);
      __sb.Append(",User2Status: ");
      __sb.Append(User2Status);
      __sb.Append(",User1ReplayId: ");
      __sb.Append(User1ReplayId);
      __sb.Append(",User2ReplayId: ");
      __sb.Append(User2ReplayId);
      __sb.Append(",InRecord: ");
      __sb.Append(InRecord);
      __sb.Append(",StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",SecondRemain: ");
      __sb.Append(SecondRemain);
      __sb.Append(",User1Award: ");
      __sb.Append(User1Award== null ? "<null>" : User1Award.ToString());
      __sb.Append(",User2Award: ");
      __sb.Append(User2Award== null ? "<null>" : User2Award.ToString());
      __sb.Append(",User1CarScore: ");
      __sb.Append(User1CarScore);
      __sb.Append(",User2CarScore: ");
      __sb.Append(User2CarScore);
      __sb.Append(",ChallengeFriend: ");
      __sb.Append(ChallengeFriend);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
