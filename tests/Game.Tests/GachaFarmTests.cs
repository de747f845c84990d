using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The gacha slot behind a store purchase, and the carrot farm's upgrade.</summary>
[Collection("Game")]
public class GachaFarmTests
{
	/// <summary>A member past the tutorials (main, friends, carrot box, carrot farm and the collection's), with gems to spend.</summary>
	static GameSession Lobby(int gems)
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		settings.StartTutorialStatusFlag = 0x06;
		settings.StartGem = gems;
		GameSession s = GameSession.Start(settings);
		s.EnterLobby();
		return s;
	}

	static Member Me(GameSession s) { return s.Server.Members[s.Host.Options.MemberNo]; }

	static void NoException(GameSession s) { Assert.DoesNotContain("Exception: ", s.Log.ToString()); }

	/// <summary>The symbol in the middle of each reel.</summary>
	static int[] Middle(GachaSlot slot)
	{
		return new[] { slot.m_symbols1, slot.m_symbols2, slot.m_symbols3 }.Select(reel => reel.Single(x => x.transform.localPosition.y == 0f).m_symbol).ToArray();
	}

	[Fact]
	public void GachaSpinsBoughtInTheShopStopOnTheServersResultsAndPayTheirG()
	{
		using (GameSession s = Lobby(20))
		{
			Assert.True(s.TickUntil(() => GlobalData.Inst._spinItemInfo.Count == 3));
			s.Click("LobbyTitle.OnClickTicketShop");
			Assert.True(s.TickUntil(() => GameSession.Find<ShopManager>() != null));
			s.Click("ShopManager.OnClickGacha");
			GachaSlot slot = null;
			Assert.True(s.TickUntil(() => (slot = GameSession.Find<GachaSlot>()) != null));
			s.Wait(1);

			// the store answers paid for this test alone; the 5-spin pack (4+1) is bought
			var sent = new List<Cmd_HorseRace_Gacha_Result_Sig>();
			System.Action<XDR.IMessage> spins = msg => sent.Add((Cmd_HorseRace_Gacha_Result_Sig)msg);
			Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Gacha_Result_Sig, spins);
			long money = Me(s).Money;
			HSPPayment.TestAnswersPaid = true;
			try
			{
				Me(s).PaidPurchases.Add("spin_5");
				s.Click("GachaSlot.OnButtonB");
				s.Click("MsgBox.OnMsgBoxYesClicked");
				Assert.True(s.TickUntil(() => GameSession.Find<MsgBox>() != null));
				s.Click("MsgBox.OnMsgBoxOKClicked");
			}
			finally { HSPPayment.TestAnswersPaid = false; }
			Assert.True(s.TickUntil(() => sent.Count == 1 && slot.IsPlaying), s.Log.ToString());
			Assert.Equal(5, sent[0].vecSpinResult.Count);

			// each spin: the lever, the reels stopping, the prize shown in the history; the reels show the server's result
			var shown = new List<int[]>();
			Assert.True(s.TickUntil(() =>
			{
				if (slot.GetComponentsInChildren<GachaHistoryItem>().Length > shown.Count) shown.Add(Middle(slot));
				return !slot.IsPlaying && !Me(s).GachaPending;
			}, 120), s.Log.ToString());
			Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Gacha_Result_Sig, spins);
			Assert.Equal(sent[0].vecSpinResult.Select(r => new[] { r.n1stPos, r.n2ndPos, r.n3rdPos }), shown);

			// the spins' G is paid
			long prize = sent[0].vecSpinResult.Sum(r => GachaMaster.Inst.GetReward(GachaMaster.Inst.GetRewardType(r)).reward);
			Assert.Equal(money + prize, Me(s).Money);
			Assert.True(s.TickUntil(() => GlobalData.Inst.GetMyGCoinCount() == money + prize));
			NoException(s);
		}
	}

	[Fact]
	public void FarmUpgradeWithTooFewGemsShowsItsCostAndOffersTheShop()
	{
		using (GameSession s = Lobby(105))
		{
			s.EnterFromLobby("CarrotBoxScene");
			Assert.True(s.TickUntil(() => GameSession.Find<CarrotBoxItem>() != null));
			s.Click("CarrotBoxItem@Carrot Farm.OnClickEnter");
			// once the farm's answer is in (the seeds held are shown): the first field for 100 gems leaves 5; its upgrade costs 10
			Assert.True(s.TickUntil(() => Object.FindObjectsOfType<UILabel>().Any(l => l.name == "labelSeedCount0" && l.text == "3")));
			s.Click("CarrotFarm@CarrotFarm0.OnClickBuyFarm");
			s.Click("MsgBox.OnMsgBoxYesClicked");
			Assert.True(s.TickUntil(() => Me(s).Pots.Count == 1), s.Log.ToString());
			s.Wait(1);
			s.Click("CarrotFarm@CarrotFarm0.OnClickUpgrade");
			CarrotFarmMsgBox box = null;
			Assert.True(s.TickUntil(() => (box = GameSession.Find<CarrotFarmMsgBox>()) != null), s.Log.ToString());

			// the box shows the gems it needs as an icon with its count, and offers the shop; nothing is asked of the server
			UILabel[] shown = box.GetComponentsInChildren<UILabel>();
			Assert.Contains(shown, l => l.name == "labelCount" && l.text == "10");
			Assert.Contains(shown, l => l.text == Global.Inst.GetLocalizationValue("CarrotFarm_GotoShop"));
			s.Wait(1);
			Assert.Equal((5, 1), (Me(s).Gem, Me(s).Pots[0].Grade));

			// a plain word "gold" stays text; only the $...$ token is an icon
			CarrotFarmMsgBox plain = PopupManager.CreateMsgBox().GetComponent<CarrotFarmMsgBox>();
			plain.SetMsg("Buy gold seeds for " + FarmGlobalData.Inst.GetIconText("gem", 10) + "?");
			Assert.Equal(new[] { "MsgIcon(gem)" }, plain.GetComponentsInChildren<CarrotMsgIcon>(true).Select(i => i.name).Where(n => n.StartsWith("MsgIcon")));
			Assert.Equal(new[] { "Buy gold seeds for ", "?" }, plain.GetComponentsInChildren<UILabel>(true).Where(l => l.name.StartsWith("labelTextCarrot") && l.gameObject.activeSelf && l.text != "").Select(l => l.text));
			plain.SetSubIconText("Gems, not gold, per harvest: " + FarmGlobalData.Inst.GetIconText("gem", 3));
			Assert.Contains(plain.GetComponentsInChildren<CarrotMsgIcon>(true), i => i.name == "SubMsgIcon(gem)");
			NoException(s);
		}
	}
}
