/*
 * Defines the root configuration message for protobuf-net. It holds repeated player levels,
 * combine rewards, daily tasks, skins and notifications under field numbers 1 and 3 to 6, and an
 * optional constants message under number 2. The list properties have no setters and start empty,
 * so decoding appends into the existing lists and a reader never sees them null. Fields with
 * numbers this contract does not declare are kept in the extension object for re-serialisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace renrivel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GameConfigAll")]
    public partial class GameConfigAll : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<GameConfigPlayerLevel> _playerLevels = new global::System.Collections.Generic.List<GameConfigPlayerLevel>();
        /// <summary>
        /// Each element is written as a nested, length-prefixed message under field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"playerLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameConfigPlayerLevel> playerLevels
        {
            get { return _playerLevels; }
        }

        /// <summary>
        /// Null until set or decoded; with IsRequired false and a DefaultValue of null, a null
        /// value is simply left out when writing.
        /// </summary>
        private GameConfigConstant _constants;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"constants", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameConfigConstant constants
        {
            get { return _constants; }
            set { _constants = value; }
        }


        /// <summary>
        /// Decoded elements are appended in the order they appear in the data, so list order
        /// matches the serialised order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameConfigCombineReward> _combineRewards = new global::System.Collections.Generic.List<GameConfigCombineReward>();
        [global::ProtoBuf.ProtoMember(3, Name = @"combineRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameConfigCombineReward> combineRewards
        {
            get { return _combineRewards; }
        }

        private readonly global::System.Collections.Generic.List<GameConfigDailyTask> _dailyTasks = new global::System.Collections.Generic.List<GameConfigDailyTask>();
        [global::ProtoBuf.ProtoMember(4, Name = @"dailyTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameConfigDailyTask> dailyTasks
        {
            get { return _dailyTasks; }
        }

        private readonly global::System.Collections.Generic.List<GameConfigSkin> _skins = new global::System.Collections.Generic.List<GameConfigSkin>();
        [global::ProtoBuf.ProtoMember(5, Name = @"skins", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameConfigSkin> skins
        {
            get { return _skins; }
        }

        private readonly global::System.Collections.Generic.List<GameConfigNotification> _notifications = new global::System.Collections.Generic.List<GameConfigNotification>();
        [global::ProtoBuf.ProtoMember(6, Name = @"notifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameConfigNotification> notifications
        {
            get { return _notifications; }
        }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true; otherwise
        /// it may stay null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
