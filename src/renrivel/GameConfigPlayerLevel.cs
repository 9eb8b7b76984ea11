/*
 * Declares a protobuf-net message for one player level. Its required integers level, maxExp,
 * startCardAmount and scoreMultiple sit at fields 1, 2, 3 and 5, and the repeated integer lists
 * unlockCards and unlockSpecials at fields 4 and 6. The lists are created empty and only exposed
 * through getters, so decoding appends to them and they are never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace renrivel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigPlayerLevel")]
    public partial class GameConfigPlayerLevel : global::ProtoBuf.IExtensible
    {

        private int _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _maxExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxExp
        {
            get { return _maxExp; }
            set { _maxExp = value; }
        }
        private int _startCardAmount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"startCardAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startCardAmount
        {
            get { return _startCardAmount; }
            set { _startCardAmount = value; }
        }


        /// <summary>
        /// Without IsPacked, each element is written with its own field 4 tag rather than as one
        /// packed block.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _unlockCards = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name = @"unlockCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> unlockCards
        {
            get { return _unlockCards; }
        }

        /// <summary>
        /// Field 5 follows the list at 4, so the ProtoMember numbers, not member order in the
        /// class, decide the numbering.
        /// </summary>
        private int _scoreMultiple;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"scoreMultiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scoreMultiple
        {
            get { return _scoreMultiple; }
            set { _scoreMultiple = value; }
        }


        /// <summary>
        /// Same unpacked encoding as unlockCards, under field 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _unlockSpecials = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name = @"unlockSpecials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> unlockSpecials
        {
            get { return _unlockSpecials; }
        }

        /// <summary>
        /// Unknown fields found while decoding are kept here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
