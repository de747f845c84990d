using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The horse collection's Club K and combi bonus tab, its galleries and its tutorial.</summary>
[Collection("Game")]
public class CollectionTests
{
	/// <summary>Server settings of a member past the tutorials (main, friends, carrot box, carrot farm and the collection's).</summary>
	static ServerSettings PastTutorials()
	{
		ServerSettings settings = GameSession.FastServer();
		settings.StartOptionInfo = 9111100000000000000;
		settings.StartTutorialStatusFlag = 0x06;
		return settings;
	}

	static Member Me(GameSession s) { return s.Server.Members[s.Host.Options.MemberNo]; }

	static void Loaded(GameSession s, SCENE scene)
	{
		Assert.True(s.TickUntil(() => Global.Inst.SceneControl.m_CurScene == scene && Global.Inst.SceneControl.SceneChange == SCENE.NONE), s.Log.ToString());
	}

	static void OpenCollection(GameSession s)
	{
		s.EnterFromLobby(SCENE.HorseCollectionScene.ToString());
		Loaded(s, SCENE.HorseCollectionScene);
		Assert.True(s.TickUntil(() => GameSession.Find<Collection.CollectionTab>() != null));
	}

	/// <summary>Whether the object of that name is shown.</summary>
	static bool Shown(string name)
	{
		return Object.FindObjectsOfType<Transform>().Any(t => t.name == name && t.gameObject.activeInHierarchy);
	}

	static bool SpriteOn(Component owner, string name)
	{
		return owner.GetComponentsInChildren<UISprite>(true).First(sprite => sprite.name == name).enabled;
	}

	static void NoException(GameSession s) { Assert.DoesNotContain("Exception: ", s.Log.ToString()); }

	[Fact]
	public void CombiBonusChosenIsKeptOnTheServerAndShown()
	{
		using (GameSession s = GameSession.Start(PastTutorials()))
		{
			s.EnterLobby();
			// bonus 1's cards: chapter 2's second card opened (state 1), chapter 4's third card evolved (state 2)
			Me(s).Cards.Add(new CardRecord { HorseNo = 107, StarCount = 1, State = 1 });
			Me(s).Cards.Add(new CardRecord { HorseNo = 118, StarCount = 2, State = 2 });
			OpenCollection(s);

			s.Click("CollectionTab.OnClicked", "TabButton@_ClubKBtn");
			s.Wait(1);
			Assert.True(s.TickUntil(() => Shown("ClubK") && !Shown("_CombiBonus"), 2));
			s.Input("ClubKAndCombiBonus._ToggleCombiBonsus", "true");
			Assert.True(s.TickUntil(() => Shown("_CombiBonus") && !Shown("ClubK"), 2));
			Collection.CombiBonusItem[] items = Object.FindObjectsOfType<Collection.CombiBonusItem>().OrderBy(i => i.name).ToArray();
			// bonus 1 can be chosen, bonus 2 (its cards missing) not
			Assert.True(s.TickUntil(() => items.Select(i => i.GetComponentsInChildren<UIButton>(true).First(b => b.name == "_BtnSelect").isEnabled).SequenceEqual(new[] { true, false }), 2));

			s.Click("CombiBonusItem@_CombiBonusItem_1.OnSelectBtnClicked");
			s.Click("CommonPopup.OnButton_1_Clicked");
			Assert.True(s.TickUntil(() => Me(s).CombiBonusSet == 1 && SpriteOn(items[0], "_SpriteSelect"), 5));
			Assert.True(SpriteOn(items[1], "_SpriteDim"));

			// the next visit shows the bonus the server keeps
			s.Click("CollectionScene.OnReceiveEscape");
			Loaded(s, SCENE.LobbyScene);
			OpenCollection(s);
			s.Click("CollectionTab.OnClicked", "TabButton@_ClubKBtn");
			s.Wait(1);
			s.Input("ClubKAndCombiBonus._ToggleCombiBonsus", "true");
			items = Object.FindObjectsOfType<Collection.CombiBonusItem>().OrderBy(i => i.name).ToArray();
			Assert.True(s.TickUntil(() => SpriteOn(items[0], "_SpriteSelect") && SpriteOn(items[1], "_SpriteDim"), 5));
			NoException(s);
		}
	}

	[Fact]
	public void GalleryTabsSwitchTheViewsFromClubK9()
	{
		string data = Path.Combine(Path.GetTempPath(), "game-tests", System.Guid.NewGuid().ToString("N"));
		try
		{
			using (GameSession s = GameSession.Restart(data, PastTutorials()))
			{
				s.EnterLobby();
				Me(s).ClubK = 9;
				s.Wait(3);
			}
			// the next login brings the member's Club K
			using (GameSession s = GameSession.Restart(data, PastTutorials()))
			{
				Assert.True(s.TickUntil(GameSession.LobbyRuns), s.Log.ToString());
				OpenCollection(s);
				s.Click("CollectionTab.OnClicked", "GalleryButton");
				s.Wait(1);
				Assert.True(s.TickUntil(() => Shown("_UltimateGalleryCardView") && !Shown("_HiddenGalleryCardView"), 2));
				s.Input("UltimateGallery._UIToggleHidden", "true");
				Assert.True(s.TickUntil(() => Shown("_HiddenGalleryCardView") && !Shown("_UltimateGalleryCardView"), 2));
				// a card of a chapter not attained stays hidden when touched
				s.Click("HiddenGalleryCard.OnCardClicked");
				Assert.False(Shown("_SpriteZoom"));
				s.Input("UltimateGallery._UIToggleUltimate", "true");
				Assert.True(s.TickUntil(() => Shown("_UltimateGalleryCardView") && !Shown("_HiddenGalleryCardView"), 2));
				NoException(s);
			}
		}
		finally { Directory.Delete(data, true); }
	}

	[Fact]
	public void GalleryHiddenTabBelowClubK9OnlySaysSo()
	{
		using (GameSession s = GameSession.Start(PastTutorials()))
		{
			s.EnterLobby();
			OpenCollection(s);
			s.Click("CollectionTab.OnClicked", "GalleryButton");
			s.Wait(1);
			s.Input("UltimateGallery._UIToggleHidden", "true");
			Assert.True(s.TickUntil(() => GameSession.Find<Collection.CommonPopup>() != null, 5));
			// the notice names the member's grade
			Assert.Contains("NONE", s.Screen());
			Assert.True(s.TickUntil(() => Shown("_UltimateGalleryCardView") && !Shown("_HiddenGalleryCardView"), 2));
			// its Details button leads to Club K
			s.Click("CommonPopup.OnButton_1_Clicked");
			Assert.True(s.TickUntil(() => Shown("ClubK") && !Shown("UltimateGallery"), 2));
			NoException(s);
		}
	}

	[Fact]
	public void CollectionTutorialOpensTheFirstCardForOneGem()
	{
		ServerSettings settings = PastTutorials();
		settings.StartTutorialStatusFlag = 0;
		using (GameSession s = GameSession.Start(settings))
		{
			s.EnterLobby();
			OpenCollection(s);
			// the tutorial's carrots and gems; after the greeting the step whose text names the price of 1 gem
			Assert.True(s.TickUntil(() => Me(s).Gem == settings.StartGem + 5 && s.Screen().Contains(Global.Inst.GetLocalizationTutorial("Collection_StepIntro_Welcome")), 10), s.Screen());
			s.Click("UIEventTrigger.OnClick");
			Assert.True(s.TickUntil(() => MonoSingleton<Collection.TutorialCollection>.Inst.m_CurStep is Collection.StepGachaWithGem, 10), s.Screen());
			s.Click("Challenge.OnGemBtnClicked");
			Assert.True(s.TickUntil(() => GameSession.Find<Collection.Gate>() != null));
			s.Wait(3);
			s.Click("Gate@Gate2.OnClicked");
			Assert.True(s.TickUntil(() => Me(s).Cards.Count == 1, 10));
			Assert.Equal(settings.StartGem + 5 - 1, Me(s).Gem);
			Assert.True(s.TickUntil(() => GlobalData.Inst.GetMyGemCount() == Me(s).Gem, 5));
			NoException(s);
		}
	}
}
