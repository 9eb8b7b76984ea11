/*
 * Declares a protobuf-net message for one skin with five required members: typeId, a REQUIRETYPE,
 * requireCount, and the strings name and fontName. The nested REQUIRETYPE enum is sent as its
 * numeric value, 0 to 2. Unknown fields go to the extension object.
 */
using System;
using ProtoBuf;

namespace renrivel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigSkin")]
    public partial class GameConfigSkin : global::ProtoBuf.IExtensible
    {

        private int _typeId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }



        /// <summary>
        /// An unassigned requireType is GAME_COUNT, the member with value 0.
        /// </summary>
        private REQUIRETYPE _requireType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"requireType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public REQUIRETYPE requireType
        {
            get { return _requireType; }
            set { _requireType = value; }
        }
        /// <summary>
        /// requireCount is a plain integer, and this class applies no range check to it.
        /// </summary>
        private int _requireCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"requireCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int requireCount
        {
            get { return _requireCount; }
            set { _requireCount = value; }
        }
        /// <summary>
        /// name and fontName start null until assigned or decoded.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _fontName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"fontName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }
        /// <summary>
        /// Created only when GetExtensionObject is asked with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The ProtoEnum Value numbers, not member order, fix the wire encoding, so changing one
        /// changes how stored data decodes.
        /// </summary>
        [ProtoContract(Name = @"REQUIRETYPE")]
        public enum REQUIRETYPE
        {
            [ProtoEnum(Name = @"GAME_COUNT", Value = 0)]
            GAME_COUNT = 0,
            [ProtoEnum(Name = @"PLAYER_LEVEL", Value = 1)]
            PLAYER_LEVEL = 1,
            [ProtoEnum(Name = @"HIGHEST_SCORE", Value = 2)]
            HIGHEST_SCORE = 2
        }
    }

}
