/*
 * Declares a protobuf-net message of eleven required settings under field numbers 1 to 11: four
 * integers at 1, 9, 10 and 11, and seven strings at 2 to 8. IsRequired makes each member written
 * even at its default value. The string members are carried as raw text, so any numbers or lists
 * inside them are not parsed or checked by this class. Unknown fields are held in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace renrivel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigConstant")]
  public partial class GameConfigConstant : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The properties add no checks, so any int, including zero or a negative value, is stored as
    /// given.
    /// </summary>
    private int _CARDS_PER_LUCKYGIFT;
    /// <summary>
    /// The number 1, not the property name, identifies this value in binary data, so changing it
    /// makes existing encoded data decode into the wrong member or none.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"CARDS_PER_LUCKYGIFT", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CARDS_PER_LUCKYGIFT
    {
      get { return _CARDS_PER_LUCKYGIFT; }
      set { _CARDS_PER_LUCKYGIFT = value; }
    }

    /// <summary>
    /// String members start as null until assigned or decoded.
    /// </summary>
    private string _GROUP_START_WEIGHT;
    /// <summary>
    /// DataFormat.Default encodes the string as length-prefixed UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"GROUP_START_WEIGHT", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GROUP_START_WEIGHT
    {
      get { return _GROUP_START_WEIGHT; }
      set { _GROUP_START_WEIGHT = value; }
    }

    private string _GROUP_END_WEIGHT;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"GROUP_END_WEIGHT", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GROUP_END_WEIGHT
    {
      get { return _GROUP_END_WEIGHT; }
      set { _GROUP_END_WEIGHT = value; }
    }

    private string _GROUP_WEIGHT_STEP;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"GROUP_WEIGHT_STEP", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string GROUP_WEIGHT_STEP
    {
      get { return _GROUP_WEIGHT_STEP; }
      set { _GROUP_WEIGHT_STEP = value; }
    }

    private string _RETURN_INTERVALS;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"RETURN_INTERVALS", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RETURN_INTERVALS
    {
      get { return _RETURN_INTERVALS; }
      set { _RETURN_INTERVALS = value; }
    }

    private string _LUCKYBOX_INTERVALS;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"LUCKYBOX_INTERVALS", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string LUCKYBOX_INTERVALS
    {
      get { return _LUCKYBOX_INTERVALS; }
      set { _LUCKYBOX_INTERVALS = value; }
    }

    private string _SPECIAL_INTERVALS;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"SPECIAL_INTERVALS", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string SPECIAL_INTERVALS
    {
      get { return _SPECIAL_INTERVALS; }
      set { _SPECIAL_INTERVALS = value; }
    }

    private string _EVENT_INTERVALS;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"EVENT_INTERVALS", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EVENT_INTERVALS
    {
      get { return _EVENT_INTERVALS; }
      set { _EVENT_INTERVALS = value; }
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative value costs ten bytes on the
    /// wire.
    /// </summary>
    private int _EVENT_GAME_COUNT;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"EVENT_GAME_COUNT", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int EVENT_GAME_COUNT
    {
      get { return _EVENT_GAME_COUNT; }
      set { _EVENT_GAME_COUNT = value; }
    }
    private int _LOCKED_TURN;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"LOCKED_TURN", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int LOCKED_TURN
    {
      get { return _LOCKED_TURN; }
      set { _LOCKED_TURN = value; }
    }
    private int _FROZEN_TURN;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"FROZEN_TURN", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int FROZEN_TURN
    {
      get { return _FROZEN_TURN; }
      set { _FROZEN_TURN = value; }
    }
    /// <summary>
    /// Receives fields whose numbers this contract does not declare, so they survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
