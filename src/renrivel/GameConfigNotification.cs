/*
 * Declares a protobuf-net message for one notification entry with five required members. The
 * integers typeId and day sit at fields 1 and 2, and the strings time, title and content at fields
 * 3 to 5. The time value is kept as text, so its format is not checked here.
 */
using System;
using ProtoBuf;

namespace renrivel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigNotification")]
  public partial class GameConfigNotification : global::ProtoBuf.IExtensible
  {

    private int _typeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int typeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }
    /// <summary>
    /// day is an ordinary integer, and zero and negative values are accepted as they are.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private string _time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      get { return _time; }
      set { _time = value; }
    }
    private string _title;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _content;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// Holds fields with numbers outside 1 to 5 so they are kept through a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
