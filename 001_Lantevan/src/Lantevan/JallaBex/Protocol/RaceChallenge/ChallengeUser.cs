/*
 * Holds one player entry inside a challenge record and moves it to and from a Thrift protocol
 * stream as 16 numbered fields. Every property setter stores its value and raises the matching
 * __isset flag. Write emits flagged fields in ID order, and skips null strings even when flagged.
 * Read dispatches on field ID and type, assigns through the setters, and skips anything unknown or
 * mistyped. ChallengeDetail calls this Read and Write for its nested user fields on the same
 * protocol object.
 */
namespace Lantevan.Jallabex.Protocol.RaceChallenge
{
  [System.Serializable]
  public class ChallengeUser : Thrift.Protocol.TBase
  {
    /// <summary>
    /// One flag per field, false until the property setter runs; Write uses these flags, not the
    /// stored values, to decide which numeric fields to send.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool userId;
      public bool name;
      public bool level;
      public bool exp;
      public bool gloryLevel;
      public bool glory;
      public bool avatarId;
      public bool avatarUrl;
      public bool carUUID;
      public bool carType;
      public bool carUrl;
      public bool wholeTime;
      public bool vipLevel;
      public bool rank;
      public bool fuid;
      public bool charm;
    }

    private int _userId;
    private string _name;
    private byte _level;
    private int _exp;
    private short _gloryLevel;
    private int _glory;
    private byte _avatarId;
    private string _avatarUrl;
    private string _carUUID;
    private short _carType;
    private string _carUrl;
    private int _wholeTime;
    private byte _vipLevel;
    private int _rank;
    private string _fuid;
    private int _charm;

    /// <summary>
    /// Public, so a caller can clear a flag to leave a field out of the next Write; Read never
    /// clears any flag.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Starts with every flag false, strings null and numbers 0, so a fresh instance writes only
    /// the stop marker.
    /// </summary>
    public ChallengeUser() {
    }

    public int UserId {
      get {
        return _userId;
      }
      // An assigned 0 still sets the flag, so field 1 is written as 0 instead of being left out.
      set {
        __isset.userId = true;
        this._userId = value;
      }
    }

    public string Name {
      get {
        return _name;
      }
      // Assigning null still flags the field, but Write leaves out null strings.
      set {
        __isset.name = true;
        this._name = value;
      }
    }

    public byte Level {
      get {
        return _level;
      }
      // Byte range 0 to 255; sent as a Thrift Byte, field 3.
      set {
        __isset.level = true;
        this._level = value;
      }
    }

    public int Exp {
      get {
        return _exp;
      }
      set {
        __isset.exp = true;
        this._exp = value;
      }
    }

    public short GloryLevel {
      get {
        return _gloryLevel;
      }
      // A short, carried as I16 (field 5); values outside -32768..32767 cannot be stored here at
      // all.
      set {
        __isset.gloryLevel = true;
        this._gloryLevel = value;
      }
    }

    public int Glory {
      get {
        return _glory;
      }
      set {
        __isset.glory = true;
        this._glory = value;
      }
    }

    public byte AvatarId {
      get {
        return _avatarId;
      }
      set {
        __isset.avatarId = true;
        this._avatarId = value;
      }
    }

    public string AvatarUrl {
      get {
        return _avatarUrl;
      }
      set {
        __isset.avatarUrl = true;
        this._avatarUrl = value;
      }
    }

    public string CarUUID {
      get {
        return _carUUID;
      }
      set {
        __isset.carUUID = true;
        this._carUUID = value;
      }
    }

    public short CarType {
      get {
        return _carType;
      }
      // Like GloryLevel, carried as I16 (field 10).
      set {
        __isset.carType = true;
        this._carType = value;
      }
    }

    public string CarUrl {
      get {
        return _carUrl;
      }
      set {
        __isset.carUrl = true;
        this._carUrl = value;
      }
    }

    public int WholeTime {
      get {
        return _wholeTime;
      }
      // An int carried as I32 (field 12), with no unit conversion here.
      set {
        __isset.wholeTime = true;
        this._wholeTime = value;
      }
    }

    public byte VipLevel {
      get {
        return _vipLevel;
      }
      // Byte range 0 to 255, carried as a Thrift Byte (field 13).
      set {
        __isset.vipLevel = true;
        this._vipLevel = value;
      }
    }

    public int Rank {
      get {
        return _rank;
      }
      set {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public string Fuid {
      get {
        return _fuid;
      }
      set {
        __isset.fuid = true;
        this._fuid = value;
      }
    }

    public int Charm {
      get {
        return _charm;
      }
      set {
        __isset.charm = true;
        this._charm = value;
      }
    }

    /// <summary>
    /// Consumes one struct. It loops over field headers until TType.Stop, matches IDs 1 to 16,
    /// reads a value only when the wire type is the one expected, and otherwise skips it by type.
    /// Fields missing from the stream keep their prior value and flag. A repeated ID is assigned
    /// again, so the last occurrence wins.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Without this break the loop would read past the struct into whatever follows it in the
        // stream.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A wrong wire type, such as a string sent for field 1, is skipped whole and leaves
            // UserId untouched, keeping the stream aligned.
            if (field.Type == Thrift.Protocol.TType.I32) {
              UserId = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Name = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              Level = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // The type must be exactly I16; an I32 sent for field 5 is skipped instead of
            // narrowed.
            if (field.Type == Thrift.Protocol.TType.I16) {
              GloryLevel = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Glory = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              AvatarId = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              AvatarUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUUID = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == Thrift.Protocol.TType.I16) {
              CarType = iprot.ReadI16();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == Thrift.Protocol.TType.String) {
              CarUrl = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == Thrift.Protocol.TType.I32) {
              WholeTime = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == Thrift.Protocol.TType.Byte) {
              VipLevel = iprot.ReadByte();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == Thrift.Protocol.TType.String) {
              Fuid = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Charm = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs beyond 16 are skipped by type, so a sender with more fields can still be read.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs for every field, matched or skipped, to keep the begin/end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the struct header, then each field in ID order that passes its guard, then the stop
    /// marker and struct end. Numeric fields need only their flag; string fields need the flag and
    /// a non-null value. One TField is reused, with Name, Type and ID set fresh before each
    /// WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChallengeUser");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Numbers cannot be null, so only the flag decides.
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserId);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: the flag alone would pass a null to WriteString, and the null
      // check alone would emit unassigned names.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (__isset.gloryLevel) {
        field.Name = "gloryLevel";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(GloryLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.glory) {
        field.Name = "glory";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Glory);
        oprot.WriteFieldEnd();
      }
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(AvatarId);
        oprot.WriteFieldEnd();
      }
      if (AvatarUrl != null && __isset.avatarUrl) {
        field.Name = "avatarUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AvatarUrl);
        oprot.WriteFieldEnd();
      }
      if (CarUUID != null && __isset.carUUID) {
        field.Name = "carUUID";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUUID);
        oprot.WriteFieldEnd();
      }
      if (__isset.carType) {
        field.Name = "carType";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CarType);
        oprot.WriteFieldEnd();
      }
      if (CarUrl != null && __isset.carUrl) {
        field.Name = "carUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CarUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.wholeTime) {
        field.Name = "wholeTime";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WholeTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (Fuid != null && __isset.fuid) {
        field.Name = "fuid";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Fuid);
        oprot.WriteFieldEnd();
      }
      if (__isset.charm) {
        field.Name = "charm";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Charm);
        oprot.WriteFieldEnd();
      }
      // Read relies on this marker to end its loop, so it must come after the last field and
      // before WriteStructEnd.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds "ChallengeUser(UserId: ...,Name: ...)" style text from the current values, whatever
    /// their flags. A null string appends nothing after its label.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ChallengeUser(");
      __sb.Append("UserId: ");
      __sb.Append(UserId);
      __sb.Append(",Name: ");
      __sb.Append(Name);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",GloryLevel: ");
      __sb.Append(GloryLevel);
      __sb.Append(",Glory: ");
      __sb.Append(Glory);
      __sb.Append(",AvatarId: ");
      __sb.Append(AvatarId);
      __sb.Append(",AvatarUrl: ");
      __sb.Append(AvatarUrl);
      __sb.Append(",CarUUID: ");
      __sb.Append(CarUUID);
      __sb.Append(",CarType: ");
      __sb.Append(CarType);
      __sb.Append(",CarUrl: ");
      __sb.Append(CarUrl);
      __sb.Append(",WholeTime: ");
      __sb.Append(WholeTime);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
