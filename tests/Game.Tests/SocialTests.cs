/*
 * Drives the game's lobby through a GameSession as a user would: it clicks named handlers, types
 * into inputs and ticks until text shows on the screen, then checks both the screen and the
 * server's member records. Each test starts its own session through Lobby, which waits for the
 * lobby's first answers so that clicks land on loaded state. Where a job needs a second member,
 * OtherMember opens a raw TCP connection to the server's lobby port and exchanges framed messages,
 * so a test can have it send requests and read the answers directly. Each test ends with
 * NoException, which fails if exception text reached the session log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using GameServer;
using Player;
using XDR;
using Xunit;

/// <summary>
/// The social and meta jobs from the lobby, as a user does them: chat, friends, mail, missions, the shop, coupons,
/// settings and the profile. A second member, where a job needs one, acts through a connection of its own.
/// </summary>
[Collection("Game")]
public class SocialTests
{
	/// <summary>A new member whose tutorials are done (the 10^17..10^14 digits of the option), with a coupon at the server.</summary>
	static GameSession Lobby(int gems = 20)
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		// The default of 20 gems serves most tests; the announcement test passes 8 so that one
		// 5-gem ticket leaves too few for a second.
		settings.StartGem = gems;
		// The coupon test expects this entry to grant 100 tickets when FREE100 is entered.
		settings.Coupons["FREE100"] = new Dictionary<int, int> { { 1, 100 } };
		GameSession s = GameSession.Start(settings);
		s.EnterLobby("Tester");
		// the lobby's first answers (market, chat channel, mail, friends) before the user acts
		Assert.True(s.TickUntil(() => GlobalData.Inst.IsReceiveMarketInfo() && GlobalData.Inst.IsJoinedChatChannel()
			&& GlobalData.Inst.IsReceiveMemoList() && GlobalData.Inst.IsReceiveFriendList()), s.Log.ToString());
		return s;
	}

	/// <summary>
	/// Reads the server-side record for the session's member number, so assertions see what the
	/// server holds rather than the client's copy.
	/// </summary>
	static Member Me(GameSession s) { return s.Server.Members[s.Host.Options.MemberNo]; }

	/// <summary>
	/// Screen text comes from the global Commands, not from the session passed to See.
	/// </summary>
	static bool Shows(string text) { return Commands.Screen().Contains(text); }

	/// <summary>Ticks until the screen shows the text; fails with the screen and the log otherwise.</summary>
	static void See(GameSession s, string text)
	{
		Assert.True(s.TickUntil(() => Shows(text), 20), "not shown: " + text + "\n" + s.Screen() + s.Log);
	}

	/// <summary>Opens a quick-menu window; the user taps its tabs a moment later, once they are up.</summary>
	static void Open(GameSession s, string window)
	{
		s.Click("Global.ShowQuickMenuWnd", window);
		s.Wait(0.1f);
	}

	/// <summary>
	/// A plain text scan of the session log, so an exception counts only if its text reached the
	/// log.
	/// </summary>
	static void NoException(GameSession s) { Assert.DoesNotContain("Exception: ", s.Log.ToString()); }

	/// <summary>The other member (Buddy) asks to be my friend and I accept it on the window's requests tab.</summary>
	static OtherMember BecomeFriends(GameSession s)
	{
		// Member number 2002 is used for the second member throughout, which is why tests read
		// s.Server.Members[2002] directly.
		var buddy = new OtherMember(s.Server, 2002, "Buddy");
		buddy.Send(new Cmd_HorseRace_Add_Friend_Req { llTargetUserNo = GlobalData.Inst.GetMyUserNo(), strTargetNickName = "Tester" });
		// Waiting for the answer makes sure the request is stored at the server before the friend
		// window opens and loads its list.
		buddy.Receive<Cmd_HorseRace_Add_Friend_Ans>();
		Open(s, "FRIEND");
		// Tabs are switched by setting their toggle input to "true"; the same pattern selects the
		// other tabs below.
		s.Input("FriendInfo._tabAccept", "true");
		See(s, "_labelNick: Buddy");
		s.Click("ItemFriend.OnClickAcceptFriend");
		See(s, "Friend request accepted.");
		// The message box is closed here, so callers start from the open friend window.
		s.Click("MsgBox.OnMsgBoxOKClicked");
		// The caller owns the returned connection and disposes it through its using block.
		return buddy;
	}

	// ---- chat

	[Fact]
	public void ChatLineSentInTheChannelShowsInTheChatList()
	{
		using (GameSession s = Lobby())
		{
			Open(s, "CHAT");
			s.Input("ChattingAll._inputMsg", "hello everyone");
			s.Click("ChattingAll.OnClickSend");
			See(s, "_label: [FFFFFF]Tester : hello everyone[-]");
			NoException(s);
		}
	}

	/// <summary>Past 30 lines the list reuses its oldest rows; shown again, it lists the lines in order, the newest lowest.</summary>
	[Fact]
	public void ChatListShownAgainPastThirtyLinesKeepsTheirOrder()
	{
		using (GameSession s = Lobby())
		{
			Open(s, "CHAT");
			Action<int> say = i =>
			{
				s.Input("ChattingAll._inputMsg", "line " + i);
				s.Click("ChattingAll.OnClickSend");
				See(s, "Tester : line " + i + "[-]");
			};
			// 32 lines is past the 30 rows the list keeps, so the oldest rows have been reused by
			// the time the tab is reopened.
			for (int i = 1; i <= 32; i++) say(i);
			// Switching to the whisper tab and back makes the all-chat list draw itself again from
			// its stored lines.
			s.Input("Chatting._tabWhisper", "true");
			s.Input("Chatting._tabAll", "true");
			say(33);
			// Only rows under ChattingAll count, and sorting by descending y puts the top row
			// first, so the array runs from oldest to newest.
			string[] rows = UnityEngine.Object.FindObjectsOfType<ChatContent>().Where(c => c.GetComponentInParent<ChattingAll>() != null)
				.OrderByDescending(c => c.transform.localPosition.y).Select(c => Build.Get<UILabel>(c, "_label").text).ToArray();
			Assert.Equal(Enumerable.Range(4, 30).Select(i => "[FFFFFF]Tester : line " + i + "[-]"), rows);
			NoException(s);
		}
	}

	[Fact]
	public void WhisperReachesTheOtherMemberAndOneToAnUnknownNicknameIsRefused()
	{
		using (GameSession s = Lobby())
		using (var buddy = new OtherMember(s.Server, 2002, "Buddy"))
		{
			Open(s, "CHAT");
			s.Input("Chatting._tabWhisper", "true");
			s.Input("ChattingWhisper._inputNickname", "Buddy");
			s.Input("ChattingWhisper._inputMsg", "psst");
			s.Click("ChattingWhisper.OnClickSend");
			// Buddy reads the whisper straight off its own connection; the test requires chat type
			// 1 and the sender's nickname.
			HorseRace_ChatMsgInfo line = buddy.Receive<Cmd_HorseRace_Chat_Sig>().vecChatMsgInfo[0];
			Assert.Equal((1, "Tester", "psst"), (line.nChatType, line.strNickName, line.strChatMsg));
			// The sender's own list shows the whisper as "To Buddy" in its own colour.
			See(s, "_label: [FF6969]To Buddy : psst[-]");

			s.Input("ChattingWhisper._inputNickname", "Nobody");
			s.Input("ChattingWhisper._inputMsg", "hello?");
			s.Click("ChattingWhisper.OnClickSend");
			// A nickname no member has is refused with a message instead of being sent.
			See(s, "No player has that nickname.");
			NoException(s);
		}
	}

	[Fact]
	public void AnnouncementNeedsATicketBoughtWithGems()
	{
		using (GameSession s = Lobby(8))
		{
			Open(s, "CHAT");
			s.Input("Chatting._tabAnnounce", "true");
			// The price shown here is 5 gems, the amount the assertions below expect to be
			// charged.
			See(s, "An announcement ticket costs 5 gems.");
			s.Input("ChattingAnnounce._inputAnnounce", "big news");
			s.Click("ChattingAnnounce.OnClickSend");
			// Without a ticket the send is refused before any gems are touched.
			See(s, "You have no announcement ticket.");
			s.Click("MsgBox.OnMsgBoxOKClicked");

			s.Click("ChattingAnnounce.OnClickAnnounceByGem");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			See(s, "Announcement tickets : 1");
			// the price charged is the one the page shows, at the server and on the title bar
			Assert.Equal((3, 1), (Me(s).Gem, Me(s).AnnouncementTicket));
			Assert.Equal(3, GlobalData.Inst.GetMyGemCount());
			s.Input("ChattingAnnounce._inputAnnounce", "big news");
			s.Click("ChattingAnnounce.OnClickSend");
			See(s, "_label: #C2[23DFD4]Announcement from Tester : big news[-]");
			// Sending the announcement uses up the single ticket.
			Assert.Equal(0, Me(s).AnnouncementTicket);

			// 3 gems don't buy another
			s.Click("ChattingAnnounce.OnClickAnnounceByGem");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			See(s, "Not enough gems.");
			Assert.Equal((3, 0), (Me(s).Gem, Me(s).AnnouncementTicket));
			NoException(s);
		}
	}

	[Fact]
	public void ChangingTheChannelShowsItsNumber()
	{
		using (GameSession s = Lobby())
		{
			Open(s, "CHAT");
			// The label shows the channel's group and then its number, starting at channel 1.
			See(s, "_labelChattingChannel: Group 1 1");
			s.Input("Chatting._inputChannelNum", "3");
			s.Click("Chatting.OnClickChangeChannelNum");
			See(s, "_labelChattingChannel: Group 1 3");
			See(s, "You moved to chat channel Group 1 3.");
			NoException(s);
		}
	}

	[Fact]
	public void EmoticonPickedGoesInTheInputAndReachesTheOtherMember()
	{
		// Buddy leaves after this game: leaving first, it would have the server tell this game's closing connection
		OtherMember buddy = null;
		using (GameSession s = Lobby())
		{
			buddy = new OtherMember(s.Server, 2002, "Buddy");
			// Buddy joins the category and channel the game is currently in, so the chat line
			// below reaches it.
			buddy.Send(new Cmd_HorseRace_ChangeChatChannel_Req { nChatChannelCategory = GlobalData.Inst._nChatChannelCategory, nChatChannelNo = GlobalData.Inst._nCurChatChannelNo });
			// The test requires error code 0 before going on.
			Assert.Equal(0, buddy.Receive<Cmd_HorseRace_ChangeChatChannel_Ans>().nErrorCode);
			Open(s, "CHAT");
			s.Click("Chatting.OnClickShowEmoticonWnd");
			// The "UIButton@name" form clicks the button on the object with that name, here the
			// third emoticon.
			s.Click("UIButton@emoticon_03.OnClick");
			See(s, "Label: #03");
			s.Click("ChattingAll.OnClickSend");
			// it travels as its sprite's name and shows as its text
			HorseRace_ChatMsgInfo line = buddy.Receive<Cmd_HorseRace_Chat_Sig>().vecChatMsgInfo[0];
			Assert.Equal(("Tester", "emoticon_03"), (line.strNickName, line.strChatMsg));
			See(s, "_label: [FFFFFF]Tester : #03[-]");
			NoException(s);
		}
		buddy.Dispose();
	}

	// ---- friends

	[Fact]
	public void FriendRequestAcceptedShowsTheFriendInTheList()
	{
		using (GameSession s = Lobby())
		using (OtherMember buddy = BecomeFriends(s))
		{
			s.Input("FriendInfo._tabMyFriend", "true");
			See(s, "_labelNick: Buddy");
			// After acceptance both members' records hold the friendship with state 2.
			Assert.Equal(2, Me(s).Friends.Single().State);
			Assert.Equal(2, s.Server.Members[2002].Friends.Single().State);
			NoException(s);
		}
	}

	[Fact]
	public void SearchFindsANicknameToAskAndRefusesOnesOwn()
	{
		using (GameSession s = Lobby())
		using (var buddy = new OtherMember(s.Server, 2002, "Buddy"))
		{
			Open(s, "FRIEND");
			s.Input("FriendInfo._tabRecommend", "true");
			s.Input("FriendInfo_Recommend._inputNick", "Tester");
			s.Click("FriendInfo_Recommend.OnClickSearch");
			See(s, "You can't search for yourself.");
			s.Click("MsgBox.OnMsgBoxOKClicked");

			s.Input("FriendInfo_Recommend._inputNick", "Buddy");
			s.Click("FriendInfo_Recommend.OnClickSearch");
			Assert.True(s.TickUntil(() => GameSession.Find<ItemSearchFriend>() != null));
			// OnClickAdd is called directly on the ItemFriend of the search result that was found,
			// not through a click by name.
			GameSession.Find<ItemSearchFriend>().GetComponent<ItemFriend>().OnClickAdd();
			See(s, "Friend request sent.");
			Assert.Equal("Tester", buddy.Receive<Cmd_HorseRace_Add_Friend_Confirm_Sig>().strSourceNickName);
			// The pending request shows at Buddy's record with state 1, before Buddy answers.
			Assert.Equal(1, s.Server.Members[2002].Friends.Single().State);

			// Buddy accepts while my friend tab is open
			s.Click("MsgBox.OnMsgBoxOKClicked");
			s.Input("FriendInfo._tabMyFriend", "true");
			// nResult 1 is the answer that makes the friendship show in my list while the friend
			// tab is open.
			buddy.Send(new Cmd_HorseRace_Add_Friend_Result_Req { llTargetUserNo = GlobalData.Inst.GetMyUserNo(), strTargetNickName = "Tester", nResult = 1 });
			See(s, "_labelNick: Buddy");
			NoException(s);
		}
	}

	[Fact]
	public void CarrotsGoBetweenFriends()
	{
		using (GameSession s = Lobby())
		using (OtherMember buddy = BecomeFriends(s))
		{
			// Buddy's count is read before it sends, so the later check can show that sending cost
			// it nothing.
			int buddyCarrots = s.Server.Members[2002].Carrot;
			buddy.Send(new Cmd_HorseRace_Send_Carrot_Req { llTargetUserNo = GlobalData.Inst.GetMyUserNo() });
			Assert.Equal(0, buddy.Receive<Cmd_HorseRace_Send_Carrot_Ans>().nErrorCode);
			int carrots = Me(s).Carrot;
			s.Input("FriendInfo._tabMyFriend", "true");
			See(s, "_labelNick: Buddy");
			// Receiving Buddy's carrot adds one, which the list label shows.
			s.Click("ItemFriend.OnReceive");
			See(s, "_labelCarrot: " + (carrots + 1));

			// the send button gives way to the day's countdown; a send takes no carrot, so the count shown holds
			s.Click("ItemFriend.OnSend");
			// After a send the button shows the time left in the day, here starting with 23h.
			See(s, "_labelTime: 23h");
			Assert.Equal(carrots + 1, Me(s).Carrot);
			Assert.Equal(carrots + 1, GlobalData.Inst.GetMyCarrotCount());

			// Buddy, who sent one too and kept its carrots, takes mine
			buddy.Send(new Cmd_HorseRace_Recv_Carrot_Req { llSendUserNo = GlobalData.Inst.GetMyUserNo() });
			Cmd_HorseRace_Recv_Carrot_Ans taken = buddy.Receive<Cmd_HorseRace_Recv_Carrot_Ans>();
			// Buddy's answer carries its new count: one more than before, because its own send
			// took nothing.
			Assert.Equal((0, buddyCarrots + 1), (taken.nErrorCode, taken.nCarrotCount));
			Assert.Equal(buddyCarrots + 1, s.Server.Members[2002].Carrot);
			NoException(s);
		}
	}

	[Fact]
	public void DeletingAFriendTakesItOutOfBothLists()
	{
		using (GameSession s = Lobby())
		using (OtherMember buddy = BecomeFriends(s))
		{
			s.Input("FriendInfo._tabMyFriend", "true");
			See(s, "_labelNick: Buddy");
			s.Click("ItemFriend.OnClickDelete");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			See(s, "Friend removed.");
			Assert.Empty(Me(s).Friends);
			Assert.Empty(s.Server.Members[2002].Friends);
			Assert.False(Shows("_labelNick: Buddy"));
			NoException(s);
		}
	}

	[Fact]
	public void FriendInfoShowsTheProfileAndALikeGivesACarrot()
	{
		using (GameSession s = Lobby())
		using (OtherMember buddy = BecomeFriends(s))
		{
			s.Input("FriendInfo._tabMyFriend", "true");
			See(s, "_labelNick: Buddy");
			s.Click("ItemFriend.OnClick");
			See(s, "Buddy's info");
			int carrots = Me(s).Carrot;
			// The short wait lets the info popup finish opening before its like tab is selected.
			s.Wait(0.1f);
			s.Input("PopupFriendInfo._tabLike", "true");
			// the likes of the player come in before the slots take a tap
			Assert.True(s.TickUntil(() => GlobalData.Inst._vecLikeInfo1 != null));
			s.Click("ItemLikeFriend.OnClickItem");
			See(s, "_labelNick: Tester");
			// The like is stored at Buddy's record under my user number.
			Assert.Equal(GlobalData.Inst.GetMyUserNo(), s.Server.Members[2002].Likes.Single().UserNo);
			// The like also gives me a carrot, checked at the server.
			Assert.Equal(carrots + 1, Me(s).Carrot);
			NoException(s);
		}
	}

	// ---- mail

	[Fact]
	public void GiftMailReceivedAddsToTheCurrencies()
	{
		using (GameSession s = Lobby())
		using (var buddy = new OtherMember(s.Server, 2002, "Buddy"))
		{
			// Buddy buys gcoin_1 as a present for me with pay type 3, which arrives as a 50,000 G
			// gift mail.
			buddy.Send(new Cmd_HorseRace_PurchaseInGameItemForPresent_Req { strItemId = "gcoin_1", nPayType = 3, llReceiverUserNo = GlobalData.Inst.GetMyUserNo() });
			Assert.Equal(0, buddy.Receive<Cmd_HorseRace_PurchaseInGameItemForPresent_Ans>().nResult);
			long money = Me(s).Money;
			Open(s, "MAIL");
			See(s, "A gift: 50,000 G");
			s.Click("ItemMail.OnClickAcceptGiftBox");
			// "#,##0" adds thousands separators as the label does, so for example 1000000 + 50000
			// is written 1,050,000.
			See(s, "_labelGCoin: " + (money + 50000).ToString("#,##0"));
			Assert.Equal(money + 50000, Me(s).Money);
			// Accepting the gift also removes the mail from the server's list.
			Assert.Empty(Me(s).RecvMemos);
			NoException(s);
		}
	}

	[Fact]
	public void MemoIsReadAndDeletedAndANewOneGoesToTheNicknameFound()
	{
		using (GameSession s = Lobby())
		using (var buddy = new OtherMember(s.Server, 2002, "Buddy"))
		{
			buddy.Send(new Cmd_HorseRace_Write_Memo_Req { strRecvUserNick = "Tester", strContent = "hi from buddy" });
			buddy.Receive<Cmd_HorseRace_Write_Memo_Ans>();
			Open(s, "MAIL");
			See(s, "_labelMsg1: hi from buddy");
			s.Click("ItemMail.OnClickOK");
			// Pressing OK marks the memo read at the server; the delete that follows removes it.
			Assert.True(s.TickUntil(() => Me(s).RecvMemos.Single().Read));
			s.Click("ItemMail.OnClickDelete");
			Assert.True(s.TickUntil(() => Me(s).RecvMemos.Count == 0));

			s.Click("MailBox.OnClickNewMessage");
			s.Click("PopupFriendList.OnClickTypeDirectly");
			s.Input("PopupTypeDirectly._inputNick", "Buddy");
			s.Click("PopupTypeDirectly.OnClickSearch");
			// The search answers asynchronously, so the test waits for its completion flag before
			// looking for the found message.
			Assert.True(s.TickUntil(() => GameSession.Find<PopupTypeDirectly>()._bSearchComplete));
			See(s, "Player found.");
			s.Click("PopupTypeDirectly.OnClickOK");
			s.Input("PopupNewMessage._inputMsg", "hello buddy");
			s.Click("PopupNewMessage.OnClickSend");
			See(s, "Memo sent.");
			Assert.Equal("hello buddy", s.Server.Members[2002].RecvMemos.Single().Title);
			NoException(s);
		}
	}

	// ---- missions

	[Fact]
	public void MissionRewardGoesToTheMailboxAndFromThereToTheCurrencies()
	{
		using (GameSession s = Lobby())
		{
			long money = Me(s).Money;
			// The scene is entered directly by name instead of through a lobby button.
			s.Click("GlobalSceneControl.GoToScene", "AchievementScene");
			See(s, "lbTitleText: Daily login");
			s.Click("AchievementCtrl.OnClickReceiveAll");
			See(s, "All rewards were sent to your mailbox.");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			See(s, "Mission reward: Daily login");
			s.Click("ItemMail.OnClickAcceptGiftBox");
			// The daily-login reward reaches the money only once its mail gift is accepted, 5000 G
			// here.
			Assert.True(s.TickUntil(() => Me(s).Money == money + 5000));
			// The server holds state 99 for mission 1001 once its reward has been taken.
			Assert.Equal(99, Me(s).DailyMissions.Single(m => m.MissionNo == 1001).State);
			NoException(s);
		}
	}

	[Fact]
	public void RookieZoneShowsTheCurrentRookieMission()
	{
		using (GameSession s = Lobby())
		{
			Assert.True(s.TickUntil(() => RookieMissionManager.Inst._rmMission != null));
			s.Click("LobbyScene.OnClickRookieMission");
			See(s, "lbRookieMissionContent: Visit the events page");
			See(s, "lbRookieMissionState: In progress");
			NoException(s);
		}
	}

	// ---- shop

	[Fact]
	public void ShopPurchaseWithGAddsTickets()
	{
		using (GameSession s = Lobby())
		{
			(long money, long tickets) = (Me(s).Money, Me(s).HorseTicket);
			s.Click("LobbyTitle.OnClickTicketShop");
			s.Click("ItemTicket.OnClickBuy");
			// The confirm text quotes the price: 100 tickets for 100000 G, which the assertion
			// below subtracts.
			See(s, "Buy 100 tickets for 100000 G?");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			See(s, "_labelTicket: " + (tickets + 100));
			Assert.Equal((money - 100000, tickets + 100), (Me(s).Money, Me(s).HorseTicket));
			NoException(s);
		}
	}

	[Fact]
	public void PaidPurchaseAndGiftAnswerUnpaidAndGrantNothing()
	{
		using (GameSession s = Lobby())
		using (OtherMember buddy = BecomeFriends(s))
		{
			s.Input("FriendInfo._tabMyFriend", "true");
			See(s, "_labelNick: Buddy");
			(int gems, long clubKExp, int buddyGems) = (Me(s).Gem, Me(s).ClubKExp, s.Server.Members[2002].Gem);
			s.Click("LobbyTitle.OnClickGemShop");
			s.Click("ItemGem.OnClickBuy");
			See(s, "for $9.99?");
			s.Click("MsgBox.OnMsgBoxYesClicked");

			s.Click("ItemGem.OnClickGift");
			Assert.True(s.TickUntil(() => GameSession.Find<ItemFriendInPopup>() != null));
			s.Click("ItemFriendInPopup.OnClickSelect");
			s.Click("PopupGiftFriendListScrollView.OnClickSend");
			See(s, "to Buddy?");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			s.Wait(1);
			// Neither success message appears after the unpaid answers.
			Assert.False(Shows("Purchase complete.") || Shows("Gift sent."));
			// Gems, club experience and Buddy's gems all stay as they were at the server.
			Assert.Equal((gems, clubKExp, buddyGems), (Me(s).Gem, Me(s).ClubKExp, s.Server.Members[2002].Gem));
			Assert.Equal(gems, GlobalData.Inst.GetMyGemCount());
			NoException(s);
		}
	}

	[Fact]
	public void TooFewGemsOpenTheLackOfGoodsPopupThatLeadsToTheGemShop()
	{
		using (GameSession s = Lobby())
		{
			s.Click("LobbyTitle.OnClickGCoinShop");
			s.Click("ItemGold.OnClickBuy");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			// The first purchase spends the gems; the test waits until both the server and the
			// client show 0 before buying again.
			Assert.True(s.TickUntil(() => Me(s).Gem == 0 && GlobalData.Inst.GetMyGemCount() == 0));
			s.Click("ItemGold.OnClickBuy");
			See(s, "Not enough gems. You have 0 gems.");
			s.Click("PopupLackOfGoods.OnClickShop");
			See(s, "Gem shop");
			NoException(s);
		}
	}

	[Fact]
	public void CouponGivesItsRewardOnce()
	{
		using (GameSession s = Lobby())
		{
			long tickets = Me(s).HorseTicket;
			s.Click("LobbyTitle.OnClickTicketShop");
			s.Click("ShopManager.OnClickCoupon");
			// An empty code is refused with a prompt, and the server is not asked.
			s.Click("PopupCoupon.OnClickOK");
			See(s, "Please enter a coupon code.");
			s.Click("MsgBox.OnMsgBoxOKClicked");
			s.Input("PopupCoupon._input", "FREE100");
			s.Click("PopupCoupon.OnClickOK");
			See(s, "Coupon used. You got 100 tickets.");
			Assert.Equal(tickets + 100, Me(s).HorseTicket);

			s.Click("MsgBox.OnMsgBoxOKClicked");
			s.Click("ShopManager.OnClickCoupon");
			s.Input("PopupCoupon._input", "FREE100");
			s.Click("PopupCoupon.OnClickOK");
			See(s, "This coupon was already used.");
			Assert.Equal(tickets + 100, Me(s).HorseTicket);
			NoException(s);
		}
	}

	// ---- settings and profile

	[Fact]
	public void SettingsSendTheSoundAndNoticeOptionsAndLinkTheGuestAccount()
	{
		using (GameSession s = Lobby())
		{
			// The settings popup is created and shown directly, and the toggles below are set in
			// code rather than clicked.
			PopupSetting.Create().InstantShow();
			s.Wait(0.1f);
			PopupSetting.Inst._soundBGM[1].value = true;
			PopupSetting.Inst._eventNotification[0].value = true;
			s.Click("PopupSetting.OnOK");
			// OptionInfo % 100000 / 10000 picks its fifth digit from the right; for ...12345 that
			// gives 1.
			Assert.True(s.TickUntil(() => Me(s).OptionInfo % 100000 / 10000 == 0));
			// % 10000000 / 1000000 picks the seventh digit from the right; for ...1234567 that
			// gives 1.
			Assert.Equal(1, Me(s).OptionInfo % 10000000 / 1000000);
			// The sound toggle is also applied on the client, not only sent to the server.
			Assert.False(Global.Inst.Option._bSoundBGM);

			PopupSetting.Create().InstantShow();
			s.Click("PopupSetting.OnLoginGooglePlus");
			See(s, "Link your guest account to GOOGLE");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			See(s, "Your account is now linked to GOOGLE.");
			// After linking, the server records a nonzero IDP type for the member.
			Assert.NotEqual(0, Me(s).IDPType);
			NoException(s);
		}
	}

	[Fact]
	public void SigningInAsTheSameMemberElsewhereEndsThisGame()
	{
		// The second connection enters with this session's own member number, which makes the
		// server end this game's connection.
		using (GameSession s = Lobby())
		using (var other = new OtherMember(s.Server, s.Host.Options.MemberNo, "Tester"))
		{
			// The expected text is looked up through the game's own localization key, so the check
			// follows the text table.
			See(s, Global.Inst.GetLocalizationErrorValue("Overlap_Connection"));
			s.Click("MsgBox.OnMsgBoxOKClicked");
			// Dismissing the message asks the engine to quit.
			Assert.True(UnityEngine.Engine.QuitRequested);
			NoException(s);
		}
	}

	[Fact]
	public void MyInfoShowsTheMembersNicknameWorldLevelAndWinRate()
	{
		using (GameSession s = Lobby())
		{
			// one of the member's four bets won
			(Me(s).TotalBetCount, Me(s).TotalWinCount) = (4, 1);
			Open(s, "MYINFO");
			See(s, "Tester's info");
			See(s, "_labelWorld: World 1");
			See(s, "_labelLevel: 1");
			See(s, "Season win rate [FF8932]25%");
			NoException(s);
		}
	}
}

/// <summary>
/// Another member at the server, acting through a connection of its own that speaks the game's messages: it enters
/// the race course, takes its nickname and world, and then sends what a test has it send.
/// </summary>
sealed class OtherMember : IDisposable
{
	/// <summary>
	/// The client and its stream live as long as the member; Dispose closes the client.
	/// </summary>
	readonly TcpClient _client;
	readonly NetworkStream _stream;

	public OtherMember(Server server, long memberNo, string nick)
	{
		// Connects to the server's lobby port on the local machine.
		_client = new TcpClient("127.0.0.1", server.LobbyPort);
		_stream = _client.GetStream();
		// The same enter request is sent before and after the nickname and world are set.
		var enter = new Cmd_HorseRace_EnterRaceCourse_Req { llMemberNo = memberNo, strAuthTicket = "other-ticket" };
		Send(enter);
		// Each Receive blocks until its answer arrives, so the constructor returns only once the
		// member has entered a second time.
		Receive<Cmd_HorseRace_EnterRaceCourse_Ans>();
		Send(new Cmd_HorseRace_Update_NickAndWorld_Req { strNickName = nick, nWorld = 1 });
		Receive<Cmd_HorseRace_Update_NickAndWorld_Ans>();
		Send(enter);
		Receive<Cmd_HorseRace_EnterRaceCourse_Ans>();
	}

	public void Send(IMessage msg)
	{
		// Wire.Frame turns the message into the bytes sent on the stream.
		byte[] frame = Wire.Frame(msg);
		_stream.Write(frame, 0, frame.Length);
	}

	/// <summary>The next message of type T the server sends it (the others are passed over).</summary>
	public T Receive<T>() where T : IMessage
	{
		// A read that waits 10 seconds without data makes NetworkStream throw an IOException, so a
		// missing answer fails the test instead of hanging it.
		_stream.ReadTimeout = 10000;
		while (true)
		{
			// Each message is a 4-byte big-endian length followed by that many body bytes.
			byte[] body = Wire.ReadExactly(_stream, Wire.ReadInt32BE(Wire.ReadExactly(_stream, 4), 0));
			// The body's first 4 bytes give the message type for parsing; a message of any other
			// type is dropped, so a later Receive for it won't see it.
			if (Wire.Parse(Wire.ReadInt32BE(body, 0), body) is T msg) return msg;
		}
	}

	/// <summary>
	/// Closing the client ends the member's connection at the server.
	/// </summary>
	public void Dispose() { _client.Close(); }
}
