/*
 * Declares a protobuf-net message with two required integers, number as field 1 and count as field
 * 2, written as plain varints. IsRequired makes each one written even when it is zero, and unknown
 * fields go to the extension object.
 */
using System;
using ProtoBuf;

namespace renrivel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigCombineReward")]
  public partial class GameConfigCombineReward : global::ProtoBuf.IExtensible
  {

    private int _number;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}
