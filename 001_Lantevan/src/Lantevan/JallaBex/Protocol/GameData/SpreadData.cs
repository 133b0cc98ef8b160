/*
 * Defines a small Thrift struct of strings and 16-bit numbers that ServerGameData carries as its
 * field 14. Each property setter marks a flag in the nested Isset struct. Read fills properties
 * from tagged fields until the stop marker and skips unknown IDs or wrong wire types. Write emits
 * only the fields whose flag is set, skipping strings that are null, and then writes the stop
 * marker.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lantevan.Jallabex.Protocol.GameData
{
  /// <summary>
  /// Thrift struct with nine optional fields numbered 1 to 9, with presence tracked by __isset.
  /// </summary>
  [Serializable]
  public class SpreadData : TBase
  {
    private string _facebookUrl;
    private string _twitterUrl;
    private short _facebookBindGold;
    private short _facebookLikeGold;
    private short _twitterFollowGold;
    private short _rateGameGold;
    private string _rateUrl;
    private short _googlePlusGold;
    private string _userGuideCover;

    /// <summary>
    /// Presence flags that Write checks. Each one is false until its property is assigned or set
    /// directly.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool facebookUrl;
      public bool twitterUrl;
      public bool facebookBindGold;
      public bool facebookLikeGold;
      public bool twitterFollowGold;
      public bool rateGameGold;
      public bool rateUrl;
      public bool googlePlusGold;
      public bool userGuideCover;
    }

    public SpreadData()
    {
    }

    /// <summary>
    /// Setting null still marks the field present, but Write also requires a non-null string, so
    /// nothing is sent for it.
    /// </summary>
    public string FacebookUrl
    {
      get
      {
        return _facebookUrl;
      }
      set
      {
        __isset.facebookUrl = true;
        this._facebookUrl = value;
      }
    }

    public string TwitterUrl
    {
      get
      {
        return _twitterUrl;
      }
      set
      {
        __isset.twitterUrl = true;
        this._twitterUrl = value;
      }
    }

    /// <summary>
    /// Value-typed field: once set, even 0 is written. A field that was never set is omitted.
    /// </summary>
    public short FacebookBindGold
    {
      get
      {
        return _facebookBindGold;
      }
      set
      {
        __isset.facebookBindGold = true;
        this._facebookBindGold = value;
      }
    }

    public short FacebookLikeGold
    {
      get
      {
        return _facebookLikeGold;
      }
      set
      {
        __isset.facebookLikeGold = true;
        this._facebookLikeGold = value;
      }
    }

    public short TwitterFollowGold
    {
      get
      {
        return _twitterFollowGold;
      }
      set
      {
        __isset.twitterFollowGold = true;
        this._twitterFollowGold = value;
      }
    }

    public short RateGameGold
    {
      get
      {
        return _rateGameGold;
      }
      set
      {
        __isset.rateGameGold = true;
        this._rateGameGold = value;
      }
    }

    public string RateUrl
    {
      get
      {
        return _rateUrl;
      }
      set
      {
        __isset.rateUrl = true;
        this._rateUrl = value;
      }
    }

    public short GooglePlusGold
    {
      get
      {
        return _googlePlusGold;
      }
      set
      {
        __isset.googlePlusGold = true;
        this._googlePlusGold = value;
      }
    }

    public string UserGuideCover
    {
      get
      {
        return _userGuideCover;
      }
      set
      {
        this.__isset.userGuideCover = true;
        this._userGuideCover = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A mismatched wire type is skipped so the stream stays aligned, and the property
            // stays unchanged.
            if (field.Type == TType.String) {
              FacebookUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              TwitterUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I16) {
              FacebookBindGold = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I16) {
              FacebookLikeGold = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I16) {
              TwitterFollowGold = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I16) {
              RateGameGold = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              RateUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I16) {
              GooglePlusGold = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              UserGuideCover = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so extra fields in the input do not stop parsing.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ID order. Strings need both a set flag and a non-null value, while short
    /// fields need only the flag. A single TField is reused, with its Name, Type and ID overwritten
    /// for each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SpreadData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (FacebookUrl != null && __isset.facebookUrl) {
        field.Name = "facebookUrl";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookUrl);
        oprot.WriteFieldEnd();
      }
      if (TwitterUrl != null && __isset.twitterUrl) {
        field.Name = "twitterUrl";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TwitterUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.facebookBindGold) {
        field.Name = "facebookBindGold";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(FacebookBindGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.facebookLikeGold) {
        field.Name = "facebookLikeGold";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(FacebookLikeGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.twitterFollowGold) {
        field.Name = "twitterFollowGold";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(TwitterFollowGold);
        oprot.WriteFieldEnd();
      }
      if (__isset.rateGameGold) {
        field.Name = "rateGameGold";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(RateGameGold);
        oprot.WriteFieldEnd();
      }
      if (RateUrl != null && __isset.rateUrl) {
        field.Name = "rateUrl";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RateUrl);
        oprot.WriteFieldEnd();
      }
      if (__isset.googlePlusGold) {
        field.Name = "googlePlusGold";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(GooglePlusGold);
        oprot.WriteFieldEnd();
      }
      if (UserGuideCover != null && __isset.userGuideCover) {
        field.Name = "userGuideCover";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserGuideCover);
        oprot.WriteFieldEnd();
      }
      // The stop field ends the loop in Read, which stops there and does not read past this
      // struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Debug string for fields 1 through 8, ignoring the flags. A null string appends nothing, and
    /// unset numbers show as 0.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SpreadData(");
      __sb.Append("FacebookUrl: ");
      __sb.Append(FacebookUrl);
      __sb.Append(",TwitterUrl: ");
      __sb.Append(TwitterUrl);
      __sb.Append(",FacebookBindGold: ");
      __sb.Append(FacebookBindGold);
      __sb.Append(",FacebookLikeGold: ");
      __sb.Append(FacebookLikeGold);
      __sb.Append(",TwitterFollowGold: ");
      __sb.Append(TwitterFollowGold);
      __sb.Append(",RateGameGold: ");
      __sb.Append(RateGameGold);
      __sb.Append(",RateUrl: ");
      __sb.Append(RateUrl);
      __sb.Append(",GooglePlusGold: ");
      __sb.Append(GooglePlusGold);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
