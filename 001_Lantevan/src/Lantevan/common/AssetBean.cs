/*
 * Holds one asset's URL, version and size and reads or writes them as a Thrift struct, with field
 * 1 as a string and fields 2 and 3 as i32. Each property setter flags its field in __isset. Read
 * assigns through those setters, so a decoded bean marks exactly the fields that arrived with the
 * expected type, and Write emits only flagged fields.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


namespace Lantevan.common
{
  /// <summary>
  /// 资源描述Bean
  /// </summary>
  [Serializable]
  public class AssetBean : TBase
  {
    private string _URL;
    private int _version;
    private int _size;

    /// <summary>
    /// Records which fields were assigned. A field whose flag is false is left out by Write even
    /// though its getter still returns a default value, such as 0 for Version.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool URL;
      public bool version;
      public bool size;
    }

    /// <summary>
    /// 资源路径，可以是相对路径，也可以是绝对路径
    /// </summary>
    public string URL
    {
      get
      {
        return _URL;
      }
      set
      {
        __isset.URL = true;
        this._URL = value;
      }
    }

    /// <summary>
    /// 资源版本
    /// </summary>
    public int Version
    {
      get
      {
        return _version;
      }
      set
      {
        __isset.version = true;
        this._version = value;
      }
    }

    /// <summary>
    /// 文件大小
    /// </summary>
    public int Size
    {
      get
      {
        return _size;
      }
      set
      {
        __isset.size = true;
        this._size = value;
      }
    }

    public void Read(TProtocol iprot)
    {

      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        // The field ID, not the field's position, picks the target. A known ID that arrives with
        // an unexpected wire type is skipped instead of read, which leaves that field unset.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String)
            {
              URL = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              Version = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              Size = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so a message that carries extra fields still
          // decodes.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field is closed before the loop reads the next header, and the loop ends only at
        // the Stop marker.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("AssetBean");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // URL also needs a value that is not null: setting URL to null flags the field but still
      // writes nothing.
      if (URL != null && __isset.URL)
      {
        field.Name = "URL";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(URL);
        oprot.WriteFieldEnd();
      }
      if (__isset.version)
      {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      if (__isset.size)
      {
        field.Name = "size";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Size);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list, and Read's loop breaks on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("AssetBean(");
      __sb.Append("URL: ");
      __sb.Append(this.URL);
      __sb.Append(",Version: ");
      __sb.Append(this.Version);
      __sb.Append(",Size: ");
      __sb.Append(this.Size);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
