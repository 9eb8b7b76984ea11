/*
 * Declares a protobuf-net message for one daily task with seven required members under field
 * numbers 1 to 7. These are an integer id, a TASKTYPE, two requirement counts, a REWARDTYPE, a
 * reward count and a reward experience value. The nested enums are serialised as their numeric
 * values through the ProtoEnum Value settings, and unknown fields go to the extension object.
 */
using System;
using ProtoBuf;

namespace renrivel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigDailyTask")]
    public partial class GameConfigDailyTask : global::ProtoBuf.IExtensible
    {

        private int _typeId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }



        /// <summary>
        /// An unassigned task type is FINISH_GAME, since that member has value 0.
        /// </summary>
        private TASKTYPE _taskType;
        /// <summary>
        /// TwosComplement on an enum member sends its numeric value as a varint, for example COMBO
        /// as 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TASKTYPE taskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        /// <summary>
        /// requireCount1 and requireCount2 are plain integers with no range check in this class.
        /// </summary>
        private int _requireCount1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"requireCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int requireCount1
        {
            get { return _requireCount1; }
            set { _requireCount1 = value; }
        }
        private int _requireCount2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"requireCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int requireCount2
        {
            get { return _requireCount2; }
            set { _requireCount2 = value; }
        }


        /// <summary>
        /// An unassigned reward type is START_CARD, the member with value 0.
        /// </summary>
        private REWARDTYPE _rewardType;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public REWARDTYPE rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        private int _rewardCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardCount
        {
            get { return _rewardCount; }
            set { _rewardCount = value; }
        }
        private int _rewardExp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"rewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardExp
        {
            get { return _rewardExp; }
            set { _rewardExp = value; }
        }
        /// <summary>
        /// Created on demand by Extensible.GetExtensionObject when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The Value in each ProtoEnum attribute is what travels on the wire, so reordering members
        /// is harmless but changing a Value alters the meaning of stored data.
        /// </summary>
        [ProtoContract(Name = @"REWARDTYPE")]
        public enum REWARDTYPE
        {
            [ProtoEnum(Name = @"START_CARD", Value = 0)]
            START_CARD = 0,
            [ProtoEnum(Name = @"SCORE_TIMES", Value = 1)]
            SCORE_TIMES = 1,
            [ProtoEnum(Name = @"FUNC_CARD", Value = 2)]
            FUNC_CARD = 2
        }

        /// <summary>
        /// Values run from 0 to 6 without gaps, so a new member needs a new, unused number.
        /// </summary>
        [ProtoContract(Name = @"TASKTYPE")]
        public enum TASKTYPE
        {
            [ProtoEnum(Name = @"FINISH_GAME", Value = 0)]
            FINISH_GAME = 0,
            [ProtoEnum(Name = @"HIGH_SCORE", Value = 1)]
            HIGH_SCORE = 1,
            [ProtoEnum(Name = @"TOTAL_SCORE", Value = 2)]
            TOTAL_SCORE = 2,
            [ProtoEnum(Name = @"COMBINE_2048", Value = 3)]
            COMBINE_2048 = 3,
            [ProtoEnum(Name = @"TOTAL_2048", Value = 4)]
            TOTAL_2048 = 4,
            [ProtoEnum(Name = @"COMBO", Value = 5)]
            COMBO = 5,
            [ProtoEnum(Name = @"TOTAL_COMBO", Value = 6)]
            TOTAL_COMBO = 6
        }
    }
}
