/*
 * Defines the protobuf-net data contract for a player record and the game state nested inside it.
 * UserInfo holds scalar progress fields, two lists of int ids, a list of CardInfo and two GameInfo
 * objects, Current and Last. GameInfo in turn holds a list of BoardInfo, each of which wraps its
 * own CardInfo list, plus two more CardInfo lists, an int pile and many counters. Every optional
 * scalar is stored in a nullable backing field, so "never set" stays distinct from "set to zero",
 * and protobuf-net writes only the fields that are set. Lists have no setter, so decoding adds
 * items to the existing instances. Each class also keeps an extension object, so fields with tags
 * not declared here survive a read followed by a write.
 */
namespace jalvotia{
	/// <summary>
	/// Root message of the contract. The Name given here is the message name used in schemas, while
	/// the binary form identifies each member only by its tag number, so tag numbers must never be
	/// reused or changed once data has been stored.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
	public class UserInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Sets nothing, so a new instance starts with every optional scalar unset (null backing)
		/// and every list empty.
		/// </summary>
		public UserInfo() {}
		
		/// <summary>
		/// The nullable backing field is the real state. Null means absent, and any stored value,
		/// even 0, means present. The same pattern repeats for every optional scalar in all four
		/// classes.
		/// </summary>
		private long? _highestScore;
		/// <summary>
		/// Tag 1. With TwosComplement the value is written as a plain varint, so small non-negative
		/// scores take one or two bytes and any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"highestScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long highestScore
		{
			// When unset this reads 0, which looks the same as an explicit 0. Callers who must
			// tell the two apart have to check highestScoreSpecified.
			get { return _highestScore ?? default(long); }
			// Assigning any value, 0 included, makes the field present and therefore written.
			set { _highestScore = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool highestScoreSpecified
		{
			// Reports presence only, never the value.
			get { return _highestScore != null; }
			// Acts only when the requested state differs from the current one. For example, with
			// _highestScore null, setting true stores this.highestScore, which is 0, so the field
			// becomes present with 0. With _highestScore equal to 500, setting false clears it to
			// null. Setting true while it holds 500 changes nothing, so the value is not reset.
			set { if (value == (_highestScore == null)) _highestScore = value ? this.highestScore : (long?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize plus member-name pattern and skips
		/// the member when it returns false. An unset field is therefore left out of the output,
		/// but an explicit 0 is still written.
		/// </summary>
		private bool ShouldSerializehighestScore() { return highestScoreSpecified; }
		/// <summary>
		/// Found by the same naming pattern. It clears the field back to unset through the
		/// Specified setter rather than writing 0.
		/// </summary>
		private void ResethighestScore() { highestScoreSpecified = false; }
		
		/// <summary>
		/// Tag 2, an int with the same presence pattern. Values outside the int range cannot be
		/// stored.
		/// </summary>
		private int? _twenty48Count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"twenty48Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int twenty48Count
		{
			get { return _twenty48Count ?? default(int); }
			set { _twenty48Count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool twenty48CountSpecified
		{
			get { return _twenty48Count != null; }
			set { if (value == (_twenty48Count == null)) _twenty48Count = value ? this.twenty48Count : (int?)null; }
		}
		private bool ShouldSerializetwenty48Count() { return twenty48CountSpecified; }
		private void Resettwenty48Count() { twenty48CountSpecified = false; }
		
		/// <summary>
		/// Backing list for FuncCards, which is exposed further down under tag 10. Because it is
		/// readonly and created with the object, the property never returns null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> _FuncCards = new global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo>();
		/// <summary>
		/// Tag 3. This is an auto-property with no Specified pair, so null is the only way to mark
		/// it absent. A null reference is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Current", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public jalvotia.UserInfo.GameInfo Current { get; set; }
		/// <summary>
		/// Tag 4, a second GameInfo slot. Assigning Last = Current makes both refer to one object,
		/// so later changes through Current also show through Last until one of them is given a new
		/// instance.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Last", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public jalvotia.UserInfo.GameInfo Last { get; set; }
		
		/// <summary>
		/// Tag 5, an int with the same presence pattern.
		/// </summary>
		private int? _lowScoreRound;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lowScoreRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lowScoreRound
		{
			get { return _lowScoreRound ?? default(int); }
			set { _lowScoreRound = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lowScoreRoundSpecified
		{
			get { return _lowScoreRound != null; }
			set { if (value == (_lowScoreRound == null)) _lowScoreRound = value ? this.lowScoreRound : (int?)null; }
		}
		private bool ShouldSerializelowScoreRound() { return lowScoreRoundSpecified; }
		private void ResetlowScoreRound() { lowScoreRoundSpecified = false; }
		
		/// <summary>
		/// Tag 6, an int with the same presence pattern.
		/// </summary>
		private int? _nextCard;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nextCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nextCard
		{
			get { return _nextCard ?? default(int); }
			set { _nextCard = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool nextCardSpecified
		{
			get { return _nextCard != null; }
			set { if (value == (_nextCard == null)) _nextCard = value ? this.nextCard : (int?)null; }
		}
		private bool ShouldSerializenextCard() { return nextCardSpecified; }
		private void ResetnextCard() { nextCardSpecified = false; }
		
		/// <summary>
		/// Tag 7. Unlike the other scalars, it falls back to 1 instead of 0 when unset.
		/// </summary>
		private int? _Skin;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Skin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Skin
		{
			// For example, a new instance reads Skin as 1 while SkinSpecified is false. Nothing is
			// written for tag 7, and an instance read back from that data again reads 1.
			get { return _Skin ?? 1; }
			set { _Skin = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool SkinSpecified
		{
			get { return _Skin != null; }
			// Setting true while unset stores this.Skin, so the field becomes present with the
			// value 1, not 0.
			set { if (value == (_Skin == null)) _Skin = value ? this.Skin : (int?)null; }
		}
		private bool ShouldSerializeSkin() { return SkinSpecified; }
		private void ResetSkin() { SkinSpecified = false; }
		
		/// <summary>
		/// Tag 10, a repeated field in which each CardInfo is written as its own nested message.
		/// There is no setter, so a decoder can only add to this list. To replace the contents,
		/// clear the list and then add items.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, Name=@"FuncCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> FuncCards
		{
			get { return _FuncCards; }
		}
  
		/// <summary>
		/// Tag 20, an int with the same presence pattern. Reading it while unset gives 0.
		/// </summary>
		private int? _NextRewardTime;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"NextRewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int NextRewardTime
		{
			get { return _NextRewardTime ?? default(int); }
			set { _NextRewardTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool NextRewardTimeSpecified
		{
			get { return _NextRewardTime != null; }
			set { if (value == (_NextRewardTime == null)) _NextRewardTime = value ? this.NextRewardTime : (int?)null; }
		}
		private bool ShouldSerializeNextRewardTime() { return NextRewardTimeSpecified; }
		private void ResetNextRewardTime() { NextRewardTimeSpecified = false; }
		
		/// <summary>
		/// Tag 30, an unsigned int. TwosComplement on a uint is a plain varint, so it covers 0 to
		/// 4294967295 in one to five bytes. It reads 0 when unset.
		/// </summary>
		private uint? _Exp;
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Exp
		{
			get { return _Exp ?? default(uint); }
			set { _Exp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ExpSpecified
		{
			get { return _Exp != null; }
			set { if (value == (_Exp == null)) _Exp = value ? this.Exp : (uint?)null; }
		}
		private bool ShouldSerializeExp() { return ExpSpecified; }
		private void ResetExp() { ExpSpecified = false; }
		
		/// <summary>
		/// Tag 40, a repeated int. It is not marked packed, so each element is written with its own
		/// tag. A List keeps insertion order and keeps duplicates, so adding the same id twice
		/// stores it twice.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _UnlockedCards = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(40, Name=@"UnlockedCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> UnlockedCards
		{
			get { return _UnlockedCards; }
		}
  
		/// <summary>
		/// Tag 41, a separate repeated int handled the same way as UnlockedCards. Nothing here
		/// keeps the two lists consistent with each other.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _UnlockedSpecials = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(41, Name=@"UnlockedSpecials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> UnlockedSpecials
		{
			get { return _UnlockedSpecials; }
		}
		
		/// <summary>
		/// Tag 50, an int with the same presence pattern.
		/// </summary>
		private int? _DailyTask;
		[global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"DailyTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DailyTask
		{
			get { return _DailyTask ?? default(int); }
			set { _DailyTask = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool DailyTaskSpecified
		{
			get { return _DailyTask != null; }
			set { if (value == (_DailyTask == null)) _DailyTask = value ? this.DailyTask : (int?)null; }
		}
		private bool ShouldSerializeDailyTask() { return DailyTaskSpecified; }
		private void ResetDailyTask() { DailyTaskSpecified = false; }
		
		/// <summary>
		/// Tag 51. A bool with Default format is written as a one-byte varint, 0 or 1. When unset
		/// it reads false, so an explicit false can only be told apart through
		/// IsFinishDailyTaskSpecified.
		/// </summary>
		private bool? _IsFinishDailyTask;
		[global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"IsFinishDailyTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsFinishDailyTask
		{
			get { return _IsFinishDailyTask ?? default(bool); }
			set { _IsFinishDailyTask = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool IsFinishDailyTaskSpecified
		{
			get { return _IsFinishDailyTask != null; }
			// Setting true while unset stores the current getter value, false, so the field
			// becomes present with false rather than true.
			set { if (value == (_IsFinishDailyTask == null)) _IsFinishDailyTask = value ? this.IsFinishDailyTask : (bool?)null; }
		}
		private bool ShouldSerializeIsFinishDailyTask() { return IsFinishDailyTaskSpecified; }
		private void ResetIsFinishDailyTask() { IsFinishDailyTaskSpecified = false; }
		
		/// <summary>
		/// Tag 52, an int counter with the same presence pattern.
		/// </summary>
		private int? _DailyTaskCount1;
		[global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"DailyTaskCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DailyTaskCount1
		{
			get { return _DailyTaskCount1 ?? default(int); }
			set { _DailyTaskCount1 = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool DailyTaskCount1Specified
		{
			get { return _DailyTaskCount1 != null; }
			set { if (value == (_DailyTaskCount1 == null)) _DailyTaskCount1 = value ? this.DailyTaskCount1 : (int?)null; }
		}
		private bool ShouldSerializeDailyTaskCount1() { return DailyTaskCount1Specified; }
		private void ResetDailyTaskCount1() { DailyTaskCount1Specified = false; }
		
		/// <summary>
		/// Tag 53, an int counter, independent of DailyTaskCount1.
		/// </summary>
		private int? _DailyTaskCount2;
		[global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"DailyTaskCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int DailyTaskCount2
		{
			get { return _DailyTaskCount2 ?? default(int); }
			set { _DailyTaskCount2 = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool DailyTaskCount2Specified
		{
			get { return _DailyTaskCount2 != null; }
			set { if (value == (_DailyTaskCount2 == null)) _DailyTaskCount2 = value ? this.DailyTaskCount2 : (int?)null; }
		}
		private bool ShouldSerializeDailyTaskCount2() { return DailyTaskCount2Specified; }
		private void ResetDailyTaskCount2() { DailyTaskCount2Specified = false; }
		
		/// <summary>
		/// Tag 60, stored as an int with the same presence pattern. Nothing here converts or checks
		/// its value.
		/// </summary>
		private int? _RegDate;
		[global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"RegDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RegDate
		{
			get { return _RegDate ?? default(int); }
			set { _RegDate = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool RegDateSpecified
		{
			get { return _RegDate != null; }
			set { if (value == (_RegDate == null)) _RegDate = value ? this.RegDate : (int?)null; }
		}
		private bool ShouldSerializeRegDate() { return RegDateSpecified; }
		private void ResetRegDate() { RegDateSpecified = false; }
		
		/// <summary>
		/// Holds data for tags this class does not declare. It stays null until protobuf-net asks
		/// for it with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reachable only through IExtensible. The
		/// library helper returns the existing object, or creates one and stores it through the ref
		/// argument when createIfMissing is true. An instance that never met an unknown tag
		/// therefore keeps a null field.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Nested message used by four lists: UserInfo.FuncCards, BoardInfo.List,
			/// GameInfo.DeckCards and GameInfo.FuncCards. Its tags 1 to 4 are numbered
			/// independently of the containing classes' tags.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardInfo")]
			public class CardInfo : global::ProtoBuf.IExtensible
			{
				public CardInfo() {}
				
				/// <summary>
				/// Tag 1. It reads 0 when unset, and nothing here limits the range of values.
				/// </summary>
				private int? _Type;
				[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int Type
				{
					get { return _Type ?? default(int); }
					set { _Type = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool TypeSpecified
				{
					get { return _Type != null; }
					set { if (value == (_Type == null)) _Type = value ? this.Type : (int?)null; }
				}
				private bool ShouldSerializeType() { return TypeSpecified; }
				private void ResetType() { TypeSpecified = false; }
				
				/// <summary>
				/// Tag 2, an int with the same presence pattern.
				/// </summary>
				private int? _Number;
				[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int Number
				{
					get { return _Number ?? default(int); }
					set { _Number = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool NumberSpecified
				{
					get { return _Number != null; }
					set { if (value == (_Number == null)) _Number = value ? this.Number : (int?)null; }
				}
				private bool ShouldSerializeNumber() { return NumberSpecified; }
				private void ResetNumber() { NumberSpecified = false; }
				
				/// <summary>
				/// Tag 3. Nothing here ties it to Number.
				/// </summary>
				private int? _SubNumber;
				[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SubNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int SubNumber
				{
					get { return _SubNumber ?? default(int); }
					set { _SubNumber = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool SubNumberSpecified
				{
					get { return _SubNumber != null; }
					set { if (value == (_SubNumber == null)) _SubNumber = value ? this.SubNumber : (int?)null; }
				}
				private bool ShouldSerializeSubNumber() { return SubNumberSpecified; }
				private void ResetSubNumber() { SubNumberSpecified = false; }
				
				/// <summary>
				/// Tag 4, an int with the same presence pattern. It reads 0 when unset.
				/// </summary>
				private int? _FrozenTurn;
				[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"FrozenTurn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int FrozenTurn
				{
					get { return _FrozenTurn ?? default(int); }
					set { _FrozenTurn = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool FrozenTurnSpecified
				{
					get { return _FrozenTurn != null; }
					set { if (value == (_FrozenTurn == null)) _FrozenTurn = value ? this.FrozenTurn : (int?)null; }
				}
				private bool ShouldSerializeFrozenTurn() { return FrozenTurnSpecified; }
				private void ResetFrozenTurn() { FrozenTurnSpecified = false; }
				
				/// <summary>
				/// Each CardInfo keeps its own extension object, so unknown tags are retained per
				/// card.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
			/// <summary>
			/// Nested message that groups a list of cards with one int, LockedTurn.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoardInfo")]
			public class BoardInfo : global::ProtoBuf.IExtensible
			{
				public BoardInfo() {}
				
				/// <summary>
				/// Tag 1, a getter-only repeated CardInfo. It is never null, and decoding adds to
				/// the existing list.
				/// </summary>
				private readonly global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> _List = new global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo>();
				[global::ProtoBuf.ProtoMember(1, Name=@"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> List
				{
					get { return _List; }
				}
		  
				/// <summary>
				/// Tag 2. It reads 0 when unset.
				/// </summary>
				private int? _LockedTurn;
				[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LockedTurn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int LockedTurn
				{
					get { return _LockedTurn ?? default(int); }
					set { _LockedTurn = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool LockedTurnSpecified
				{
					get { return _LockedTurn != null; }
					set { if (value == (_LockedTurn == null)) _LockedTurn = value ? this.LockedTurn : (int?)null; }
				}
				private bool ShouldSerializeLockedTurn() { return LockedTurnSpecified; }
				private void ResetLockedTurn() { LockedTurnSpecified = false; }
				
				/// <summary>
				/// Each BoardInfo keeps its own extension object for unknown tags.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
			/// <summary>
			/// Nested message stored in UserInfo.Current and UserInfo.Last. Its members are
			/// declared out of tag order, which does not matter, because each member is matched by
			/// its tag number.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameInfo")]
			public class GameInfo : global::ProtoBuf.IExtensible
			{
				public GameInfo() {}
				
				/// <summary>
				/// Tag 1, a long. Nothing here links it to UserInfo.highestScore, so any comparison
				/// or update between them happens elsewhere.
				/// </summary>
				private long? _Score;
				[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public long Score
				{
					get { return _Score ?? default(long); }
					set { _Score = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool ScoreSpecified
				{
					get { return _Score != null; }
					set { if (value == (_Score == null)) _Score = value ? this.Score : (long?)null; }
				}
				private bool ShouldSerializeScore() { return ScoreSpecified; }
				private void ResetScore() { ScoreSpecified = false; }
				
				/// <summary>
				/// Tag 20, a repeated nested BoardInfo. It is declared ahead of tags 2 to 7, which
				/// is harmless. It is never null, and decoding adds to it.
				/// </summary>
				private readonly global::System.Collections.Generic.List<jalvotia.UserInfo.BoardInfo> _Boards = new global::System.Collections.Generic.List<jalvotia.UserInfo.BoardInfo>();
				[global::ProtoBuf.ProtoMember(20, Name=@"Boards", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public global::System.Collections.Generic.List<jalvotia.UserInfo.BoardInfo> Boards
				{
					get { return _Boards; }
				}
		  
				/// <summary>
				/// Tag 30, a repeated CardInfo that is separate from the Boards lists and from
				/// FuncCards.
				/// </summary>
				private readonly global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> _DeckCards = new global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo>();
				[global::ProtoBuf.ProtoMember(30, Name=@"DeckCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> DeckCards
				{
					get { return _DeckCards; }
				}
		  
				/// <summary>
				/// Tag 40 within GameInfo. This is a different list from UserInfo.FuncCards at tag
				/// 10, and filling one does not affect the other.
				/// </summary>
				private readonly global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> _FuncCards = new global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo>();
				[global::ProtoBuf.ProtoMember(40, Name=@"FuncCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public global::System.Collections.Generic.List<jalvotia.UserInfo.CardInfo> FuncCards
				{
					get { return _FuncCards; }
				}
		  
				/// <summary>
				/// Tag 2. Tags 2 to 7 here fill the range left between Score and Boards.
				/// </summary>
				private int? _RefreshCount;
				[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RefreshCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int RefreshCount
				{
					get { return _RefreshCount ?? default(int); }
					set { _RefreshCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool RefreshCountSpecified
				{
					get { return _RefreshCount != null; }
					set { if (value == (_RefreshCount == null)) _RefreshCount = value ? this.RefreshCount : (int?)null; }
				}
				private bool ShouldSerializeRefreshCount() { return RefreshCountSpecified; }
				private void ResetRefreshCount() { RefreshCountSpecified = false; }
				
				/// <summary>
				/// Tag 3, an int counter with the same presence pattern.
				/// </summary>
				private int? _UndoCount;
				[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"UndoCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int UndoCount
				{
					get { return _UndoCount ?? default(int); }
					set { _UndoCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool UndoCountSpecified
				{
					get { return _UndoCount != null; }
					set { if (value == (_UndoCount == null)) _UndoCount = value ? this.UndoCount : (int?)null; }
				}
				private bool ShouldSerializeUndoCount() { return UndoCountSpecified; }
				private void ResetUndoCount() { UndoCountSpecified = false; }
				
				/// <summary>
				/// Tag 4, an int counter with the same presence pattern.
				/// </summary>
				private int? _VideoCount;
				[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"VideoCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int VideoCount
				{
					get { return _VideoCount ?? default(int); }
					set { _VideoCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool VideoCountSpecified
				{
					get { return _VideoCount != null; }
					set { if (value == (_VideoCount == null)) _VideoCount = value ? this.VideoCount : (int?)null; }
				}
				private bool ShouldSerializeVideoCount() { return VideoCountSpecified; }
				private void ResetVideoCount() { VideoCountSpecified = false; }
				
				/// <summary>
				/// Tag 5, a bool written as 0 or 1. Unset reads false.
				/// </summary>
				private bool? _HasLuckybox;
				[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"HasLuckybox", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public bool HasLuckybox
				{
					get { return _HasLuckybox ?? default(bool); }
					set { _HasLuckybox = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool HasLuckyboxSpecified
				{
					get { return _HasLuckybox != null; }
					set { if (value == (_HasLuckybox == null)) _HasLuckybox = value ? this.HasLuckybox : (bool?)null; }
				}
				private bool ShouldSerializeHasLuckybox() { return HasLuckyboxSpecified; }
				private void ResetHasLuckybox() { HasLuckyboxSpecified = false; }
				
				/// <summary>
				/// Tag 6, a bool handled the same way as HasLuckybox.
				/// </summary>
				private bool? _HasRelive;
				[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"HasRelive", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public bool HasRelive
				{
					get { return _HasRelive ?? default(bool); }
					set { _HasRelive = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool HasReliveSpecified
				{
					get { return _HasRelive != null; }
					set { if (value == (_HasRelive == null)) _HasRelive = value ? this.HasRelive : (bool?)null; }
				}
				private bool ShouldSerializeHasRelive() { return HasReliveSpecified; }
				private void ResetHasRelive() { HasReliveSpecified = false; }
				
				/// <summary>
				/// Tag 7, an int. Nothing here keeps it equal to the length of any list.
				/// </summary>
				private int? _CardCount;
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"CardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int CardCount
				{
					get { return _CardCount ?? default(int); }
					set { _CardCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool CardCountSpecified
				{
					get { return _CardCount != null; }
					set { if (value == (_CardCount == null)) _CardCount = value ? this.CardCount : (int?)null; }
				}
				private bool ShouldSerializeCardCount() { return CardCountSpecified; }
				private void ResetCardCount() { CardCountSpecified = false; }
				
				/// <summary>
				/// Tag 50, a repeated int of plain values rather than CardInfo objects. It is not
				/// packed, so each element carries its own tag, and order and duplicates are kept
				/// as added.
				/// </summary>
				private readonly global::System.Collections.Generic.List<int> _CardPile = new global::System.Collections.Generic.List<int>();
				[global::ProtoBuf.ProtoMember(50, Name=@"CardPile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public global::System.Collections.Generic.List<int> CardPile
				{
					get { return _CardPile; }
				}
		  
				/// <summary>
				/// Tag 60, the first of three related fields numbered 60 to 62.
				/// </summary>
				private int? _ReturnCount;
				[global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"ReturnCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int ReturnCount
				{
					get { return _ReturnCount ?? default(int); }
					set { _ReturnCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool ReturnCountSpecified
				{
					get { return _ReturnCount != null; }
					set { if (value == (_ReturnCount == null)) _ReturnCount = value ? this.ReturnCount : (int?)null; }
				}
				private bool ShouldSerializeReturnCount() { return ReturnCountSpecified; }
				private void ResetReturnCount() { ReturnCountSpecified = false; }
				
				/// <summary>
				/// Tag 61, a bool with the same presence pattern.
				/// </summary>
				private bool? _HasReturned;
				[global::ProtoBuf.ProtoMember(61, IsRequired = false, Name=@"HasReturned", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public bool HasReturned
				{
					get { return _HasReturned ?? default(bool); }
					set { _HasReturned = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool HasReturnedSpecified
				{
					get { return _HasReturned != null; }
					set { if (value == (_HasReturned == null)) _HasReturned = value ? this.HasReturned : (bool?)null; }
				}
				private bool ShouldSerializeHasReturned() { return HasReturnedSpecified; }
				private void ResetHasReturned() { HasReturnedSpecified = false; }
				
				/// <summary>
				/// Tag 62. It reads 0 when unset.
				/// </summary>
				private int? _NextReturnCard;
				[global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"NextReturnCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int NextReturnCard
				{
					get { return _NextReturnCard ?? default(int); }
					set { _NextReturnCard = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool NextReturnCardSpecified
				{
					get { return _NextReturnCard != null; }
					set { if (value == (_NextReturnCard == null)) _NextReturnCard = value ? this.NextReturnCard : (int?)null; }
				}
				private bool ShouldSerializeNextReturnCard() { return NextReturnCardSpecified; }
				private void ResetNextReturnCard() { NextReturnCardSpecified = false; }
				
				/// <summary>
				/// Tag 70, the first of the group numbered 70 to 72.
				/// </summary>
				private int? _DropCount;
				[global::ProtoBuf.ProtoMember(70, IsRequired = false, Name=@"DropCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int DropCount
				{
					get { return _DropCount ?? default(int); }
					set { _DropCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool DropCountSpecified
				{
					get { return _DropCount != null; }
					set { if (value == (_DropCount == null)) _DropCount = value ? this.DropCount : (int?)null; }
				}
				private bool ShouldSerializeDropCount() { return DropCountSpecified; }
				private void ResetDropCount() { DropCountSpecified = false; }
				
				/// <summary>
				/// Tag 71, an int counter with the same presence pattern.
				/// </summary>
				private int? _SpecialCount;
				[global::ProtoBuf.ProtoMember(71, IsRequired = false, Name=@"SpecialCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int SpecialCount
				{
					get { return _SpecialCount ?? default(int); }
					set { _SpecialCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool SpecialCountSpecified
				{
					get { return _SpecialCount != null; }
					set { if (value == (_SpecialCount == null)) _SpecialCount = value ? this.SpecialCount : (int?)null; }
				}
				private bool ShouldSerializeSpecialCount() { return SpecialCountSpecified; }
				private void ResetSpecialCount() { SpecialCountSpecified = false; }
				
				/// <summary>
				/// Tag 72. It reads 0 when unset.
				/// </summary>
				private int? _NextSpecialCard;
				[global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"NextSpecialCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int NextSpecialCard
				{
					get { return _NextSpecialCard ?? default(int); }
					set { _NextSpecialCard = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool NextSpecialCardSpecified
				{
					get { return _NextSpecialCard != null; }
					set { if (value == (_NextSpecialCard == null)) _NextSpecialCard = value ? this.NextSpecialCard : (int?)null; }
				}
				private bool ShouldSerializeNextSpecialCard() { return NextSpecialCardSpecified; }
				private void ResetNextSpecialCard() { NextSpecialCardSpecified = false; }
				
				/// <summary>
				/// Tag 80. The spelling of the property name and of its serialized Name is kept as
				/// it stands, and renaming the C# property does not change the binary form, which
				/// uses only the tag.
				/// </summary>
				private int? _LUckyboxCount;
				[global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"LUckyboxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int LUckyboxCount
				{
					get { return _LUckyboxCount ?? default(int); }
					set { _LUckyboxCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool LUckyboxCountSpecified
				{
					get { return _LUckyboxCount != null; }
					set { if (value == (_LUckyboxCount == null)) _LUckyboxCount = value ? this.LUckyboxCount : (int?)null; }
				}
				private bool ShouldSerializeLUckyboxCount() { return LUckyboxCountSpecified; }
				private void ResetLUckyboxCount() { LUckyboxCountSpecified = false; }
				
				/// <summary>
				/// Tag 81. It reads 0 when unset.
				/// </summary>
				private int? _NextLuckyboxCard;
				[global::ProtoBuf.ProtoMember(81, IsRequired = false, Name=@"NextLuckyboxCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int NextLuckyboxCard
				{
					get { return _NextLuckyboxCard ?? default(int); }
					set { _NextLuckyboxCard = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool NextLuckyboxCardSpecified
				{
					get { return _NextLuckyboxCard != null; }
					set { if (value == (_NextLuckyboxCard == null)) _NextLuckyboxCard = value ? this.NextLuckyboxCard : (int?)null; }
				}
				private bool ShouldSerializeNextLuckyboxCard() { return NextLuckyboxCardSpecified; }
				private void ResetNextLuckyboxCard() { NextLuckyboxCardSpecified = false; }
				
				/// <summary>
				/// Tag 90. It reads 0 when unset, so code that multiplies by it must handle the
				/// unset case itself.
				/// </summary>
				private int? _ScoreTimes;
				[global::ProtoBuf.ProtoMember(90, IsRequired = false, Name=@"ScoreTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int ScoreTimes
				{
					get { return _ScoreTimes ?? default(int); }
					set { _ScoreTimes = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool ScoreTimesSpecified
				{
					get { return _ScoreTimes != null; }
					set { if (value == (_ScoreTimes == null)) _ScoreTimes = value ? this.ScoreTimes : (int?)null; }
				}
				private bool ShouldSerializeScoreTimes() { return ScoreTimesSpecified; }
				private void ResetScoreTimes() { ScoreTimesSpecified = false; }
				
				/// <summary>
				/// Tag 91, an int counter with the same presence pattern.
				/// </summary>
				private int? _BonusTurnCount;
				[global::ProtoBuf.ProtoMember(91, IsRequired = false, Name=@"BonusTurnCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int BonusTurnCount
				{
					get { return _BonusTurnCount ?? default(int); }
					set { _BonusTurnCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool BonusTurnCountSpecified
				{
					get { return _BonusTurnCount != null; }
					set { if (value == (_BonusTurnCount == null)) _BonusTurnCount = value ? this.BonusTurnCount : (int?)null; }
				}
				private bool ShouldSerializeBonusTurnCount() { return BonusTurnCountSpecified; }
				private void ResetBonusTurnCount() { BonusTurnCountSpecified = false; }
				
				/// <summary>
				/// Tag 100, the first of the group numbered 100 to 103.
				/// </summary>
				private int? _EventCardCount;
				[global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"EventCardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int EventCardCount
				{
					get { return _EventCardCount ?? default(int); }
					set { _EventCardCount = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool EventCardCountSpecified
				{
					get { return _EventCardCount != null; }
					set { if (value == (_EventCardCount == null)) _EventCardCount = value ? this.EventCardCount : (int?)null; }
				}
				private bool ShouldSerializeEventCardCount() { return EventCardCountSpecified; }
				private void ResetEventCardCount() { EventCardCountSpecified = false; }
				
				/// <summary>
				/// Tag 101, an int with the same presence pattern.
				/// </summary>
				private int? _NextEventCard;
				[global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"NextEventCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int NextEventCard
				{
					get { return _NextEventCard ?? default(int); }
					set { _NextEventCard = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool NextEventCardSpecified
				{
					get { return _NextEventCard != null; }
					set { if (value == (_NextEventCard == null)) _NextEventCard = value ? this.NextEventCard : (int?)null; }
				}
				private bool ShouldSerializeNextEventCard() { return NextEventCardSpecified; }
				private void ResetNextEventCard() { NextEventCardSpecified = false; }
				
				/// <summary>
				/// Tag 102. It reads 0 when unset.
				/// </summary>
				private int? _EventCard;
				[global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"EventCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int EventCard
				{
					get { return _EventCard ?? default(int); }
					set { _EventCard = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool EventCardSpecified
				{
					get { return _EventCard != null; }
					set { if (value == (_EventCard == null)) _EventCard = value ? this.EventCard : (int?)null; }
				}
				private bool ShouldSerializeEventCard() { return EventCardSpecified; }
				private void ResetEventCard() { EventCardSpecified = false; }
				
				/// <summary>
				/// Tag 103. It is independent of EventCardCount, and nothing here keeps the two in
				/// step.
				/// </summary>
				private int? _EventCardNum;
				[global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"EventCardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public int EventCardNum
				{
					get { return _EventCardNum ?? default(int); }
					set { _EventCardNum = value; }
				}
				[global::System.Xml.Serialization.XmlIgnore]
				[global::System.ComponentModel.Browsable(false)]
				public bool EventCardNumSpecified
				{
					get { return _EventCardNum != null; }
					set { if (value == (_EventCardNum == null)) _EventCardNum = value ? this.EventCardNum : (int?)null; }
				}
				private bool ShouldSerializeEventCardNum() { return EventCardNumSpecified; }
				private void ResetEventCardNum() { EventCardNumSpecified = false; }
				
				/// <summary>
				/// Each GameInfo keeps its own extension object, so Current and Last retain their
				/// unknown tags separately.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
	}
		
}
