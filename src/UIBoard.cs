/*
 * Manages one column of stacked cards. AddCard appends a card, places it one CARD_DISTANCE below
 * the previous one, and either consumes a special item card (sort, upgrade, bomb, super bomb,
 * return) or starts the Combining coroutine. Combining repeatedly merges the top card into the one
 * beneath it, doubling numbers, raising ComboCount and sending score events to GameEngine. The
 * rebuild coroutines empty Cards, then feed each card back through AddCard and wait on IsCombining
 * between adds. IsInAction and IsCombining are shared flags that CanAdd, IsIdle and CheckCombine
 * read so that drops and rebuilds do not overlap. GetInfo and Reset convert the column to and from
 * a saved BoardInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIBoard : IUIWidget
{
	/// <summary>
	/// Set only inside the merge loop of Combining and cleared after it, so the rebuild coroutines
	/// poll it to wait for each chain of merges to finish.
	/// </summary>
	public bool IsCombining = false; // is animating?
	/// <summary>
	/// Raised for the whole run of Fireworks, ReaddCards, CheckCombine, CheckPushEventCombine and
	/// SwapEventCard2; CanAdd refuses every card while it is set.
	/// </summary>
	public bool IsInAction = false;
	#region public
	public List<UICard>	Cards = new List<UICard>();
	
	/// <summary>
	/// Vertical spacing in local units: with n cards listed, a newly added card sits at y =
	/// (1-n)*70, so the first card is at 0 and the second at -70.
	/// </summary>
	private static int CARD_DISTANCE = 70;
	/// <summary>
	/// CanAdd lets a card in beyond this count only when it combines with the top card, which is
	/// why IsFull handles both 8 and 9 cards.
	/// </summary>
	private static int MAX_CARD_COUNT = 8;
	/// <summary>
	/// Starts at 1 and grows by one for each merge in Combining; the rebuild paths reset it to 1
	/// before re-adding, so ComboCount - 1 is the number of merges.
	/// </summary>
	public int ComboCount = 1;
	
	/// <summary>
	/// Set by Lock from config, counted down in UpdateTurn and restored by Reset; while above zero,
	/// CanAdd rejects cards and IsFull(card) reports full.
	/// </summary>
	public int LockedTurn { get; set; } // 被锁定还有几回合能解开 >0 代表被锁定
	public bool IsIdle
	{
		get
		{
			// Last() throws on an empty list, so this relies on Cards holding at least one card;
			// the paths that empty the column refill it with AddOrigin.
			return !Cards.Last().IsInAnim && !IsInAction && !IsCombining;
		}
	}
	
	void Start()
	{
		// A board that already carries a lock when it starts shows the frozen overlay on its
		// cards.
		if (LockedTurn > 0)
		{
			AddLock();
		}
	}
	
	void Update()
	{
		
	}
	#endregion
	
	#region public
	/// <summary>
	/// Counts the lock down once per turn and hides the frozen overlay on the step that reaches
	/// zero (1 becomes 0), then passes the turn on to every card.
	/// </summary>
	public void UpdateTurn()
	{
		if (LockedTurn > 0)
		{
			LockedTurn--;
			
			if (LockedTurn == 0)
			{
				Cards.ForEach(c => c.Show("Img_Frozen", false));
			}
		}
		
		Cards.ForEach(c => c.UpdateTurn());
	}
	
	public void Lock()
	{
		// The lock length comes from the LOCKED_TURN constant in GameConfig.
		LockedTurn = MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.LOCKED_TURN;
		AddLock();
	}

	private void AddLock()
	{
		Cards.ForEach(c => c.Show("Img_Frozen", true));
	}
	
	/// <summary>
	/// An ORIGIN card marks an empty column: IsEmpty tests for it, and the next AddCard replaces
	/// it. It is added with checkCombine false so no merge pass starts.
	/// </summary>
	public void AddOrigin()
	{
		UICard card = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UICard>("UI_Card", transform);
		
		card.Type = UICard.TYPE.ORIGIN;
		card.UpdateCard();
		
		AddCard(card, false);
	}
	
	public void AddCard(UICard card, bool checkCombine = true, bool genLuckyBox = true, bool playPlaceAnim = true)
	{
		// Reparenting and moving the card to last sibling draws it above the cards already in the
		// column.
		card.transform.SetParent(transform);
		card.transform.SetAsLastSibling();
		
		// remove iTween
		iTween tw = card.GetComponent<iTween>();
		// Drops any tween left on the card so it cannot keep moving the card after localPosition
		// is set below.
		if (tw != null)
        {
			Destroy(tw);
		}
		
		if (Cards.Count > 0)
		{
			// When the top card is ORIGIN, the first card is destroyed and the list emptied, so
			// the new card takes the place of the empty marker.
			if (Cards.Last().Type == UICard.TYPE.ORIGIN)
			{
				Destroy(Cards.First().gameObject);
				Cards.Clear();
			}
			else
			{
				// Removes the highlight that CheckCollision put on the current top card.
				ClearSelection();
			}
		}
		
		Cards.Add(card);
		
		if (card.Type == UICard.TYPE.RETURN)
		{
			// A RETURN card sits one slot higher than a normal card: with 3 cards listed it goes
			// to y = -70 instead of -140, on top of the card it cancels.
			card.transform.localPosition = new Vector3(0,(2-Cards.Count)*CARD_DISTANCE);
		}
		else
		{
			card.transform.localPosition = new Vector3(0,(1-Cards.Count)*CARD_DISTANCE);
		}
		
		// 牌移上去之后
		card.AfterAdd(this);
		
		// The SORT card itself never stays in the column; it is destroyed and removed before
		// ReaddCards reorders the remaining cards.
		if (card.Type == UICard.TYPE.SORT)
		// 整理
		{
			// 排序，然后自动合并
			Destroy(card.gameObject);
			Cards.Remove(card);
			
			StartCoroutine(ReaddCards());
		}
		else if(card.Type == UICard.TYPE.UPGRADE)
		// 升级
		{
			// 所有的牌升级
			Destroy(card.gameObject);
			Cards.Remove(card);			
			// Passing 0 makes CheckCombine double every card rather than only those with a given
			// number.
			UpgradeNumber(0);
		}
		else if(card.Type == UICard.TYPE.BOMB)
		{
			Destroy(card.gameObject);
			Cards.Remove(card);
			
			// A regular bomb blows up the top two cards. Max clamps the start index to zero, so a
			// column of two or fewer cards is cleared completely.
			StartCoroutine(Fireworks(0, Mathf.Max(0, Cards.Count - 2), true));
		}
		else if (card.Type == UICard.TYPE.SUPER_BOMB)
		{
			Destroy(card.gameObject);
			Cards.Remove(card);
			
			// A start index of 0 makes Fireworks clear the whole column, which then gets a new
			// ORIGIN card.
			StartCoroutine(Fireworks(0, 0, true));
		}
		else if (card.Type == UICard.TYPE.RETURN)
		{
			// 取消当前操作
			Cards.Remove(Cards.Last());
			
			// If nothing is left after the removal, the column gets an ORIGIN card again.
			if (Cards.Count == 0)
			{
				AddOrigin();
			}
		}
		else if (checkCombine)
		{
			// Only cards that are not item cards reach the merge pass; genLuckyBox and
			// playPlaceAnim are passed straight through to Combining.
			StartCoroutine(Combining(genLuckyBox, playPlaceAnim));
		}
	}
	
	/// <summary>
	/// Updates the cards that already exist in place, appends cards for extra entries without
	/// merging, and destroys surplus cards from the end. For example, with 5 cards and 3 entries,
	/// indexes 4 and 3 are removed.
	/// </summary>
	public void Reset(jalvotia.UserInfo.BoardInfo boardInfo)
	{
		List<jalvotia.UserInfo.CardInfo> cardInfos = boardInfo.List;
		
		for (int i = 0; i < cardInfos.Count; ++i)
		{
			if (i < Cards.Count)
			{
				Cards[i].UpdateCardWithInfo(cardInfos[i]);
			}
			else
			{
				AddCard(UIMain.GetOneCard(this.transform, cardInfos[i]), false);
			}
		}
		
		// Walking backwards keeps the lower indexes valid while RemoveAt shortens the list.
		for (int i = Cards.Count - 1; i >= cardInfos.Count; --i)
		{
			Destroy(Cards[i].gameObject);
			Cards.RemoveAt(i);
		}
		
		LockedTurn = boardInfo.LockedTurn;
		Cards.ForEach(c => c.Show("Img_Frozen", LockedTurn > 0));
	}

	/// <summary>
	/// The snapshot keeps list order, from the first card in the column to the top card, together
	/// with the lock count.
	/// </summary>
	public jalvotia.UserInfo.BoardInfo GetInfo()
	{
		jalvotia.UserInfo.BoardInfo bInfo = new jalvotia.UserInfo.BoardInfo();
		bInfo.LockedTurn = this.LockedTurn;
		
		Cards.ForEach(c => bInfo.List.Add(c.GetCardInfo()));
		
		return bInfo;
	}
	
	/// <summary>
	/// Only NUMBER cards contribute, so the result can be shorter than Cards and holds no entry for
	/// item or special cards.
	/// </summary>
	public List<int> GetCardsNumber()
	{
		List<int> numbers = new List<int>();
		foreach (var card in Cards)
		{
			if (card.Type == UICard.TYPE.NUMBER)
			{
				numbers.Add(card.Number);
			}
		}
		
		return numbers;
	}
	
	/// <summary>
	/// Plays the disappear animation on each card from start to the end, 0.15 s apart, waits 1.2 s,
	/// then destroys that many cards from the end. With 5 cards and start 3, indexes 3 and 4 go.
	/// </summary>
	public IEnumerator Fireworks(float delay, int start, bool updateInfo = false)
	{
		IsInAction = true;
		yield return new WaitForSeconds(delay);

		for (int i = start; i < Cards.Count; ++i)
		{
			MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/broken");

			StartCoroutine(Cards[i].Disapear());
			yield return new WaitForSeconds(0.15f);
		}
		
		yield return new WaitForSeconds(1.2f);
		
		// The count is taken after the waits, from the list as it stands then.
		int total = Cards.Count - start;
		
		for (int i = 0; i < total; ++i)
		{
			Destroy(Cards[Cards.Count - 1].gameObject);
			Cards.RemoveAt(Cards.Count - 1);
		}
		
		if (Cards.Count == 0)
		{
			AddOrigin();
		}
		
		if(updateInfo)
		{
			ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.BOARD_REORDER, null));
		}
		
		IsInAction = false;
	}
	
	/// <summary>
	/// Sorts the column by number and rebuilds it so that equal neighbours merge. Cards slide in
	/// from below one at a time, and each waits for its slide and any merge chain before the next
	/// goes in.
	/// </summary>
	private IEnumerator ReaddCards()
	{
		IsInAction = true;
		// order by number
		List<UICard> cards = new List<UICard>();
		cards.AddRange(Cards);
		
		// 先把所有卡片移走
		cards.ForEach(c => c.transform.localPosition = new Vector3(0,-7*CARD_DISTANCE));
		Cards.Clear();
		ComboCount = 1;
		
		cards.Sort(delegate(UICard x, UICard y) {
			// Comparing y to x gives descending order, so 8, 2, 4 become 8, 4, 2.
			return y.Number.CompareTo(x.Number);
		});
		
		for (int i = 0; i < cards.Count; ++i)
		{
			// While IsInAnim is true, the Combining started by AddCard waits, so no merge begins
			// until the 0.3 s slide ends.
			cards[i].IsInAnim = true;
			AddCard(cards[i], true, false, true);
			iTween.MoveFrom(cards[i].gameObject, iTween.Hash("y", -7 * CARD_DISTANCE, "time", 0.3f, "islocal", true, "delay", 0.1f));
			
			yield return new WaitForSeconds(0.3f);
			cards[i].IsInAnim = false;
			// The extra frame lets the waiting Combining see IsInAnim cleared and enter its merge
			// loop before IsCombining is polled.
			yield return null;
			
			// 等待combination执行完
			while (IsCombining)
			{
				yield return null;
			}
			
			yield return new WaitForSeconds(0.2f);
		}
		
		// Daily tasks are reported here, not in Combining (genLuckyBox is false), with ComboCount
		// - 1 merges for the whole rebuild.
		ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.BOARD_REORDER, null));
		
		//UI更新后，数字方块检查是否成功
		MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(renrivel.GameConfigDailyTask.TASKTYPE.COMBO, 1, ComboCount - 1);
		MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(renrivel.GameConfigDailyTask.TASKTYPE.TOTAL_COMBO, 1, ComboCount - 1);
		
		IsInAction = false;
	}
	
	/// <summary>
	/// 检测方块并合并
	/// </summary>
	/// 
	private IEnumerator Combining(bool genLuckyBox, bool playPlaceAnim)
	{
		// Waits until the card just added has finished animating before testing whether it merges.
		UICard last = Cards.Last();
		while(last.IsInAnim)
		{
			yield return null;
		}
		
		// If the one-argument TryCombine fails, a non-ORIGIN card only plays its place animation
		// and the pass ends; an ORIGIN card falls through to the loop.
		if (Cards.Count > 1 && last.TryCombine(Cards[Cards.Count - 2]))
		{
			// 下落之后，要检查收尾相接的情况
		}
		else if (last.Type != UICard.TYPE.ORIGIN)
		{
			if (playPlaceAnim)
			{
				last.PlayAnim(UICard.TRIGGER_PLACE);
			}
			
			yield break;
		}
	
		// Each pass merges the top two cards. The top card slides up one slot over the card
		// beneath, the lower card is doubled and kept, and the top card is destroyed. For example,
		// 4 on 4 leaves 8 and scores 8 * ComboCount.
		while (Cards.Count > 1 && Cards.Last().TryCombine(Cards[Cards.Count - 2], true))
		{
			IsCombining = true;
			last = Cards.Last();
			
			// combine时加特效
			if (ComboCount > 1)
			{
				last.ShowBg(true);
			}
			Cards[Cards.Count - 2].ShowBg(true);
			
			// 有重叠的，上移的效果
			Vector3 target = last.transform.localPosition + new Vector3(0, CARD_DISTANCE);
			iTween.MoveTo(last.gameObject, iTween.Hash("position", target, "time", 0.5f, "islocal", true));
						
			yield return new WaitForSeconds(0.2f);
			
			// 延迟，等等再播combine动画
			if (last.OriginType == UICard.TYPE.DUPLICATE || last.OriginType == UICard.TYPE.PRINT)
			{
				// DUPLICATE and PRINT cards get an extra 0.5 s before the merge.
				yield return new WaitForSeconds(0.5f);
			}
			
			MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/merge");

			// 合并
			last.Number *= 2;
			last.AfterCombine();
			Destroy(last.gameObject);
			Cards.RemoveAt(Cards.Count - 1);
			
			last = Cards.Last();
			last.Number *= 2;
			last.AfterCombine();
			last.UpdateCard();
			last.PlayAnim(UICard.TRIGGER_COMBINE);
			last.ShowBg(false);
			
			// 计算合并后的分数 [4*2*comboCount]
			ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.COMBINE_CARD, new CmdEvent.CombineCardArgs() { Card = last, ComboCount = ComboCount }));
			
			// A card reaching 2048 opens the UITwenty48 widget; the card itself is removed after
			// the loop.
			if (last.Number == 2048)
			// 方块满了会产生2048
			{
				UITwenty48 ui48 = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UITwenty48>("UI_Twenty48");
				ui48.SetCard(last);
			}
			
			ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.UPDATE_SCORE, new CmdEvent.UpdateScoreArgs() { Score = last.Number * ComboCount }));
			
			// 创建ComboCount
			if (ComboCount > 1)
			{
				// The popup prefab is picked by merge index: the second merge (ComboCount 2) loads
				// UI_ScorePopup1.
				UI_ScorePopupBase ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UI_ScorePopupBase>("UI_ScorePopup" + (ComboCount - 1));
				ui.transform.position = last.transform.position;
			}
			
			ComboCount += 1;
			
			yield return new WaitForSeconds(0.3f);
		}
		
		// 更好:
		// 棒极了
		// 出色:
		// 超级棒
		// 不可思议
		if (ComboCount > 3)
		{
			yield return new WaitForSeconds(0.2f); // 等待一定合并情况
			GameObject go = UIUtil.LoadUI("UI_" + COMBO_SFX[ComboCount - 4], last.transform.position);
			go.transform.localPosition += new Vector3(0, CARD_DISTANCE);
			
			MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound( "UIAudios/" + COMBO_SFX[ComboCount - 4] );
		}
		
		// 如果最后达到2048撤销占位的那个
		if (last.Number == 2048)
		{
			Destroy(last.gameObject);
			Cards.RemoveAt(Cards.Count - 1);
			
			if (Cards.Count == 0)
			{
				AddOrigin();
			}
		}
		
		IsCombining = false;
		
		// Combine arguments are sent only when ComboCount is above 1; otherwise the event carries
		// null.
		ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.COMBINE_CARD_END, (ComboCount > 1) ? new CmdEvent.CombineCardArgs() { Card = last } : null));
		// Only a normal drop rolls for a lucky box and reports daily tasks; the rebuild paths pass
		// false here.
		if (genLuckyBox)
		{
			CheckLuckyBox();
			MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(renrivel.GameConfigDailyTask.TASKTYPE.COMBO, 1, ComboCount - 1);
			MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(renrivel.GameConfigDailyTask.TASKTYPE.TOTAL_COMBO, 1, ComboCount - 1);
		}
	}
	
	private void CheckLuckyBox()
	{
		if (ComboCount <= 1)
		{
			return;
		}
		
		System.Random r = new System.Random();
		
		// The chance is (ComboCount-1)^2 percent out of r.Next(100)'s 0–99: ComboCount 3 gives 4%,
		// and 11 or more always succeeds.
		if (r.Next(100) < (ComboCount - 1) * (ComboCount - 1))
		{
			CmdEvent.GenLuckyBoxArgs args = new CmdEvent.GenLuckyBoxArgs();
			args.Card = Cards.Last();
			
			ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.GEN_LUCKYBOX, args));
		}
	}
	
	public void UpgradeNumber(int number)
	{
		StartCoroutine(CheckCombine(number));
	}
	
	private IEnumerator CheckCombine(int number)
	{
		// 每次使用道具，都调整board状态
		while (Cards.Last().IsInAnim || IsInAction || IsCombining)
		{
			yield return null;
		}
		
		bool hasUpgrade = false;
		
		// This first pass only marks matching cards; if none match, the coroutine ends without
		// raising IsInAction or changing any number.
		Cards.ForEach(delegate(UICard c) {
			if (c.Number == number || number == 0)
			{
				c.PlayAnim(UICard.TRIGGER_NUMBER_UP);
				c.Show("Img_Number", true);
				
				hasUpgrade = true;
			}
		});
		
		if (Cards.Count <= 0 || !hasUpgrade)
		{
			yield break;
		}
		
		IsInAction = true;
		
		yield return new WaitForSeconds(0.5f);
		
		// Doubles each matching card and attaches an EF_07 effect to it, which is destroyed after
		// 0.8 s.
		Cards.ForEach(delegate(UICard c) {
			if (c.Number == number || number == 0)
			{
				c.Number *= 2;
				c.UpdateCard();
				GameObject ef = UIUtil.LoadUI("EF_07", Vector3.zero);
				ef.transform.SetParent(c.transform, false);
				Destroy(ef, 0.8f);
			}
		});
		
		yield return new WaitForSeconds(0.5f);
		
		Cards.ForEach(delegate(UICard c) {
			c.Show("Img_Number", false);
		});
		
		// process 2048
		List<UICard> twenty48s = Cards.FindAll(c => c.Number == 2048);
		
		for (int i = 0; i < twenty48s.Count; ++i)
		{
			UICard card = twenty48s[i];
			UITwenty48 ui48 = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UITwenty48>("UI_Twenty48", "UI_Twenty48" + i);
			ui48.SetCard(card);
			
			Destroy(card.gameObject);
			Cards.Remove(card);
		}
		
		// 2048后cards清零
		if (Cards.Count == 0)
		{
			AddOrigin();
		}
		
		// The column is re-added in its current order, not sorted, so neighbours that became equal
		// merge: 8, 4, 4 upgraded at 4 becomes 8, 8, 8 and then chains.
		List<UICard> cards = new List<UICard>();
		cards.AddRange(Cards);
		
		Cards.Clear();
		ComboCount = 1;
		
		// 升级不进行排序
		for (int i = 0; i < cards.Count; ++i)
		{
			AddCard(cards[i], true, false, false);
			
			// 等待combination执行完
			while (IsCombining)
			{
				yield return null;
			}
		}
		
		ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.BOARD_REORDER, null));
		
		IsInAction = false;
	}
	#endregion
	
	#region check
	public bool CheckCollision(UICard card)
	{
		// A dragged card that overlaps the top card and is allowed in highlights the top card; the
		// highlight stays until ClearSelection or the next AddCard.
		if (!IsCombining && CanAdd(card) && Cards.Last().CheckCollision(card))
		{
			Cards.Last().ShowBg(true);
			return true;
		}
		
		return false;
	}
	
	public bool CanAdd(UICard card)
	{
		// A column that is empty, animating, busy or locked takes nothing.
		if (Cards.Count == 0 || Cards.Last().IsInAnim || IsInAction || LockedTurn > 0)
		{
			return false;
		}
		
		// 整理、炸弹等直接加
		if (card.Type == UICard.TYPE.SORT)
		{
			// Sorting needs at least three cards listed.
			return Cards.Count > 2;
		}
		
		List<UICard.TYPE> posibleTypes = new List<UICard.TYPE>{
			UICard.TYPE.DUPLICATE,
			UICard.TYPE.BOMB,
			UICard.TYPE.SUPER_BOMB,
			UICard.TYPE.PRINT,
			UICard.TYPE.RETURN,
			UICard.TYPE.UPGRADE
		};
		
		if (Cards.Last().Type == UICard.TYPE.ORIGIN)
		{
			// On an empty column (ORIGIN on top), item cards are refused and any other type is
			// accepted.
			return posibleTypes.IndexOf(card.Type) < 0;
		}
		
		// 这些牌可以直接加牌
		List<UICard.TYPE> silentTypes = new List<UICard.TYPE>{
			UICard.TYPE.DUPLICATE,
			UICard.TYPE.RANDOM,
			UICard.TYPE.PRINT,
			UICard.TYPE.RETURN
		};
		
		if (silentTypes.IndexOf(card.Type) >= 0)
		{
			// These cards need a plain number-bearing card on top to act on.
			return Cards.Last().Type == UICard.TYPE.NUMBER 
				|| Cards.Last().Type == UICard.TYPE.TWINS
				|| Cards.Last().Type == UICard.TYPE.NUMBER_UP
				|| Cards.Last().Type == UICard.TYPE.SCORE_BONUS;
		}
		
		List<UICard.TYPE> linkTypes = new List<UICard.TYPE>{
			UICard.TYPE.BOMB,
			UICard.TYPE.SUPER_BOMB,
			UICard.TYPE.UPGRADE
		};
		
		if (linkTypes.IndexOf(card.Type) >= 0)
		{
			return true;
		}
		
		// Any other card fits if it merges with the top card or the column has fewer than 8 cards,
		// which is how a ninth card can enter.
		return Cards.Last().TryCombine(card, false) || Cards.Count < MAX_CARD_COUNT;
	}
	#endregion

	#region check
	public bool IsFull(UICard card)
	{
		// A locked board counts as full for any card.
		return LockedTurn > 0 || (Cards.Count == MAX_CARD_COUNT && !Cards.Last().TryCombine(card, false));
	}
	
	public bool IsFull()
	{
		int cardCount = Cards.Count;
		if (cardCount < MAX_CARD_COUNT)
		{
			return false;
		}
		else if (cardCount == MAX_CARD_COUNT)
		{
			// With 8 cards, the column is stuck unless the top two cards merge; with 9, the
			// three-argument TryCombine checks the top three. Any other count above 8 is logged
			// and reported full.
			return !Cards.Last().TryCombine(Cards[MAX_CARD_COUNT - 2], false);
		}
		else if (cardCount == MAX_CARD_COUNT + 1)
		{
			return !Cards.Last().TryCombine(Cards[MAX_CARD_COUNT - 1], Cards[MAX_CARD_COUNT - 2]);
		}
		
		Debug.LogError("UIBOard.IsFull: Cards.Count Err: " + Cards.Count);
		return true;
	}
	
	public void ClearSelection()
	{
		// Hides the highlight set by CheckCollision on the top card.
		Cards.Last().ShowBg(false);
	}
	
	#endregion
	
	#region event card
    internal void InsertPushEventCard()
	{
		StartCoroutine(CheckPushEventCombine());
	}
	
	/// <summary>
	/// Pushes a random NUMBER card (2 to 64) in at index 0, shifting the other cards down, then
	/// rebuilds the column so the new card can merge.
	/// </summary>
	private IEnumerator CheckPushEventCombine()
	{
		IsInAction = true;
		
		// move cards
		for (int i = 0; i < Cards.Count; ++i) {
			// Card i moves to (-1-i)*70, so the first card goes to -70, leaving y 0 for the
			// inserted card.
			Cards[i].transform.localPosition = new Vector3(0,(-1-i)*CARD_DISTANCE);
		}
		iTween.MoveFrom(this.gameObject, iTween.Hash("y", CARD_DISTANCE, "time", 0.3f, "islocal", true));
		yield return new WaitForSeconds(0.3f);

		// generate
		List<int> numbers = new List<int>{
			2, 4, 8, 16, 32, 64
		};

		int number = GameUtil.RandomOne(numbers);
		UICard card = UIMain.GetOneCard(this.transform, number, UICard.TYPE.NUMBER);
		
		card.transform.SetParent(transform);
		// Sibling index 0 puts the inserted card first in drawing order, matching its place at
		// index 0 of Cards.
		card.transform.SetSiblingIndex(0);
		
		// remove iTween
		iTween tw = card.GetComponent<iTween>();
		if (tw != null)
        {
			Destroy(tw);
		}
		
		Cards.Insert(0, card);
		
		card.PlayAnim(UICard.TRIGGER_Event_Down);
		yield return new WaitForSeconds(0.5f);

		List<UICard> cards = new List<UICard>();
		cards.AddRange(Cards);
		
		// 先把所有卡片移走
		Cards.Clear();
		ComboCount = 1;
		
		for (int i = 0; i < cards.Count; ++i)
		{
			AddCard(cards[i], true, false, false);
			
			while (IsCombining)
			{
				yield return null;
			}
		}
		
		IsInAction = false;
		ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.BOARD_REORDER, null));
	}
	#endregion

	#region eventcard swap
	internal bool IsEmpty()
	{
		// An ORIGIN card on top means the column holds no real cards.
		return Cards.Last().Type == UICard.TYPE.ORIGIN;
	}
	
	internal void SwapEventCard(UICard card1, UIBoard board2, UICard card2)
	{
		StartCoroutine(SwapEventCard2(card1, board2, card2));
	}
	
	/// <summary>
	/// Swaps card1 from this board with card2 from board2: both tween to each other's spot, swap
	/// parents and list slots at the same index, then each board is rebuilt with merging.
	/// </summary>
	internal IEnumerator SwapEventCard2(UICard card1, UIBoard board2, UICard card2)
	{
		IsInAction = true;
		// Both boards are re-added below, and IsInAction stays set on both for the whole swap, so
		// neither takes a dropped card meanwhile.
		board2.IsInAction = true;
		
		card1.Show("Img_Number", true);
		card2.Show("Img_Number", true);
		
		card1.PlayAnim(UICard.TRIGGER_Event_Up);
		card2.PlayAnim(UICard.TRIGGER_Event_Up);

		yield return new WaitForSeconds(0.5f);
		
		// move
		iTween.MoveTo(card1.gameObject, iTween.Hash("position", card2.transform.position, "time", 0.5f));
		iTween.MoveTo(card2.gameObject, iTween.Hash("position", card1.transform.position, "time", 0.5f));
		
		yield return new WaitForSeconds(0.5f);
		
		// remove iTween
		iTween tw = card1.GetComponent<iTween>();
		if (tw != null)
        {
			Destroy(tw);
		}
		
		tw = card2.GetComponent<iTween>();
		if (tw != null)
        {
			Destroy(tw);
		}

		// switch
		int idx1 = Cards.IndexOf(card1);
		int idx2 = board2.Cards.IndexOf(card2);
		
		card1.transform.SetParent(board2.transform);
		card1.transform.SetSiblingIndex(idx2);
		board2.Cards.Remove(card2);
		board2.Cards.Insert(idx2, card1);
		
		card2.transform.SetParent(this.transform);
		card2.transform.SetSiblingIndex(idx1);
		// RemoveAt followed by Insert at the same index puts card2 in card1's slot without
		// shifting the other cards.
		Cards.RemoveAt(idx1);
		Cards.Insert(idx1, card2);
		
		// merge
		yield return new WaitForSeconds(0.5f);
		
		card1.Show("Img_Number", false);
		card2.Show("Img_Number", false);

		List<UICard> cards = new List<UICard>();
		UIBoard tboard = null;
		// The boards are rebuilt one after the other, so board2 starts only after this board's
		// merges have all finished.
		for (int i = 0; i < 2; ++i)
		{
			tboard = i == 0 ? this : board2;
			tboard.ComboCount = 1;
			
			cards.Clear();
			cards.AddRange(tboard.Cards);
			// reset card's position
			tboard.Cards.Clear();

			for (int j = 0; j < cards.Count; ++j)
			{
				tboard.AddCard(cards[j], true, false, false);

				while (tboard.IsCombining)
				{
					yield return null;
				}
			}
		}
		
		IsInAction = false;
		board2.IsInAction = false;
		
		ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)EVENT.BOARD_REORDER, null));
	}
	#endregion
	
	/// <summary>
	/// Each name is used both as a UI prefab suffix and as a sound path, indexed by ComboCount - 4.
	/// </summary>
	static string[] COMBO_SFX = {
		"good",
		"great",
		"wonderful",
		"perfect",
		"amazing",
		"unbelievable"
	};
}
