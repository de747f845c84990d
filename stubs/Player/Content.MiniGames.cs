// Part of the start that stands in for the Unity player: the mini-game, collection and event scenes and the prefabs they load.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static partial void RegisterMiniGames()
		{
			MiniGames.RegisterCarrotBox();
			MiniGames.RegisterCarrotFarm();
			MiniGames.RegisterLuckyDraw();
			MiniGames.RegisterRoulette();
			MiniGames.RegisterCollection();
			MiniGames.RegisterEvents();
			MiniGames.RegisterGacha();
		}
	}

	/// <summary>
	/// What the scene and prefab files of the carrot box, its mini-games, the collection and the events hold:
	/// objects, array sizes, the inspector's cross references (fields that point at another object of the
	/// scene, set here so that the engine does not fill them with a blank copy) and the objects tagged as
	/// packet receivers.
	/// </summary>
	static class MiniGames
	{
		const string Receiver = "NetworkReceiveLayer";

		/// <summary>A child carrying T, set into the owner's field.</summary>
		static T Part<T>(Component owner, string field) where T : Component
		{
			T part = Build.Object<T>(field, owner.gameObject);
			Build.Set(owner, field, part);
			return part;
		}

		/// <summary>count children carrying T, set into the owner's array field.</summary>
		static T[] Parts<T>(Component owner, string field, int count) where T : Component
		{
			T[] parts = Build.Array<T>(owner.gameObject, field, count);
			Build.Set(owner, field, parts);
			return parts;
		}

		static GameObject[] Objects(Component owner, string field, int count)
		{
			GameObject[] parts = Build.Objects(owner.gameObject, field, count);
			Build.Set(owner, field, parts);
			return parts;
		}

		/// <summary>An object whose scripts answer packets (tagged as the receive layer, as in the scene file).</summary>
		static T Receiving<T>(string name, GameObject parent) where T : Component
		{
			T c = Build.Object<T>(name, parent);
			c.gameObject.tag = Receiver;
			return c;
		}

		static GameObject Inactive(GameObject go) { go.SetActive(false); return go; }

		/// <summary>A popup the scene holds (hidden until shown; PopupManager layers it by its panel).</summary>
		static T ScenePopup<T>(Component owner, string field) where T : PopupBase
		{
			T popup = Part<T>(owner, field);
			popup.gameObject.AddComponent<UIPanel>();
			popup.gameObject.SetActive(false);
			return popup;
		}

		/// <summary>A prefab asset a field refers to (built once as a template, never awakened).</summary>
		static GameObject Asset(string path) { return Resources.Load<GameObject>(path); }

		/// <summary>A label showing the localized text of key (UILocalize), as a prefab's fixed texts are.</summary>
		static UILabel LocalizedLabel(GameObject parent, string name, string key)
		{
			UILabel label = Build.Object<UILabel>(name, parent);
			label.gameObject.AddComponent<UILocalize>().key = key;
			return label;
		}

		/// <summary>A button whose click the inspector points at the target's method, with its localized label.</summary>
		static UIButton Button(MonoBehaviour target, string name, string method, string key)
		{
			UIButton button = Build.Object<UIButton>(name, target.gameObject);
			button.onClick.Add(new EventDelegate(target, method));
			LocalizedLabel(button.gameObject, "Label", key);
			return button;
		}

		/// <summary>
		/// The title bar the farm, lucky-draw and roulette scenes hold (CommonTitle, skinned by the scene): the balances
		/// of gems, carrots, tickets and G, and the back button to the scene before.
		/// </summary>
		static void Title(GameObject ui)
		{
			CommonTitle title = Build.Object<CommonTitle>("CommonTitle", ui);
			foreach (string label in new[] { "_labelGem", "_labelCarrot", "_labelTicket", "_labelGCoin" })
				Part<UILabel>(title, label);
			Build.Object<UIButton>("BtnPrev", title.gameObject).onClick.Add(new EventDelegate(title, "OnClickPrev"));
		}

		//--------------------------------------------------------------------------------------------
		// carrot box: the hub of the mini-games

		public static void RegisterCarrotBox()
		{
			// one entry of the hub's page: the button variants by icon type (0 plain, 1 board, 2 roulette) and their titles
			Engine.RegisterPrefab("Prefabs/CarrotBox/CarrotBoxItem", () =>
			{
				CarrotBoxItem item = Build.Object<CarrotBoxItem>("CarrotBoxItem");
				Parts<UIButton>(item, "_btnCarrotBox", 3);
				UILabel[] titles = Parts<UILabel>(item, "_labelMiniGameTitle", 3);
				foreach (UILabel title in titles) title.gameObject.AddComponent<UILocalize>();
				return item.gameObject;
			});

			Engine.RegisterScene("CarrotBoxScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				Build.Controller<CarrotBoxScene>(ui);
				Build.Object<CarrotBoxTitleBar>("CarrotBoxTitleBar", ui);
				Build.Object<CarrotBoxUI>("CarrotBoxUI", ui);
				Build.Object<CarrotBoxProfile>("CarrotBoxProfile", ui);
				CarrotBoxMiniGame games = Build.Object<CarrotBoxMiniGame>("CarrotBoxMiniGame", ui);
				games._prefabCarrotBoxItem = Asset("Prefabs/CarrotBox/CarrotBoxItem");
			});
		}

		//--------------------------------------------------------------------------------------------
		// carrot farm: four carrot fields and two gem mines

		public static void RegisterCarrotFarm()
		{
			// a seed pack of the farm shop; its sprite table has a slot per pack (organic x1, x10, rare x1, x10)
			Engine.RegisterPrefab("Prefabs/CarrotFarm/CarrotFarmShopSlot", () =>
			{
				CarrotFarmShopSlot slot = Build.Object<CarrotFarmShopSlot>("CarrotFarmShopSlot");
				Build.Set(slot, "mAtlas", new UIAtlas[4]);
				Build.Set(slot, "mSpriteName", new[] { "btn_carrotfarm_ShopOrganic_Seed01", "btn_carrotfarm_ShopOrganic_Seed02", "btn_carrotfarm_ShopRare_Seed01", "btn_carrotfarm_ShopRare_Seed02" });
				return slot.gameObject;
			});

			// the item icon with its count that CarrotFarmMsgBox places in its text
			Engine.RegisterPrefab("Prefabs/CarrotFarm/CarrotMsgIcon", () =>
			{
				CarrotMsgIcon icon = Build.Object<CarrotMsgIcon>("CarrotMsgIcon");
				Build.Set(icon, "labelX", Build.Label(icon.gameObject, "labelX", "x"));
				return icon.gameObject;
			});

			// the message box PopupManager uses in the farm: two lines of three text pieces, a sub line of three
			Build.Popup<CarrotFarmMsgBox>("Prefabs/Popups/CarrotFarmMsgBox", box =>
			{
				GameObject line1 = Build.Get<GameObject>(box, "objMsgIconParent1");
				GameObject line2 = Build.Get<GameObject>(box, "objMsgIconParent2");
				var pieces = new UILabel[6];
				for (int i = 0; i < 6; i++) pieces[i] = Build.Object<UILabel>("labelTextCarrot" + i, i < 3 ? line1 : line2);
				Build.Set(box, "labelTextCarrot", pieces);
				GameObject sub = Build.Get<GameObject>(box, "objSubMsg");
				Build.Set(box, "labelSubIconText", Build.Array<UILabel>(sub, "labelSubIconText", 3));
				Build.Set(box, "carrotMsgIconPrefab", Asset("Prefabs/CarrotFarm/CarrotMsgIcon").GetComponent<CarrotMsgIcon>());
			});

			Engine.RegisterScene("CarrotFarmScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				CarrotFarmScene scene = Build.Controller<CarrotFarmScene>(ui);
				Title(ui);

				// the seed panel the fields share; a slot per seed type
				PlantSeedPanel seeds = Build.Object<PlantSeedPanel>("PlantSeedPanel", ui);
				Parts<PlantSeedItem>(seeds, "SeedItem", 4);
				seeds.gameObject.SetActive(false);

				var farms = new CarrotFarm[4];
				for (int i = 0; i < farms.Length; i++)
				{
					CarrotFarm farm = Receiving<CarrotFarm>("CarrotFarm" + i, ui);
					FarmParts(farm);
					Build.Set(farm, "SelectSeedsPanel", seeds);
					Parts<UISprite>(Part<PlantEffect>(farm, "plantEffect"), "spSprite", 9);
					FarmLevelEffect level = Part<FarmLevelEffect>(farm, "farmLevelEffect");
					Parts<UISprite>(level, "spFence", 4);
					Parts<UISprite>(level, "spEffectFence", 4);
					Parts<Animation>(level, "aniFenceEffect", 4);
					farms[i] = farm;
				}
				Build.Set(scene, "farms", farms);

				var mines = new GemMine[2];
				for (int i = 0; i < mines.Length; i++)
				{
					GemMine mine = Receiving<GemMine>("GemMine" + i, ui);
					FarmParts(mine);
					Objects(mine, "objEffect", 5);
					mines[i] = mine;
				}
				Build.Set(scene, "mines", mines);

				GameObject mySeedPanel = Build.Object("MySeed", ui);
				Build.Set(scene, "objMySeed", mySeedPanel);
				MySeedCtrl mySeed = Receiving<MySeedCtrl>("MySeedCtrl", mySeedPanel);
				Parts<UILabel>(mySeed, "labelSeedCount", 4);
				Objects(mySeed, "objNormalSeed", 3);
				Build.Set(scene, "mySeed", mySeed);

				GameObject shopPanel = Build.Object("ShopPanel", ui);
				Build.Set(scene, "objShopPanel", shopPanel);
				CarrotFarmShop shop = Build.Object<CarrotFarmShop>("CarrotFarmShop", shopPanel);
				shop.carrotFarmShopSlot = Asset("Prefabs/CarrotFarm/CarrotFarmShopSlot").GetComponent<CarrotFarmShopSlot>();
				shop.slotTerm = new Vector2(230f, -150f);
				Build.Set(scene, "carrotFarmShop", shop);
			});
		}

		//--------------------------------------------------------------------------------------------
		// lucky draw: fourteen tiles around a centre tile, two ticket boxes and the list of prizes won

		public static void RegisterLuckyDraw()
		{
			// a row of the prizes-won list
			Engine.RegisterPrefab("Prefabs/LuckyDraw/DrawnItem", () => Build.Object<DrawnItemBehavior>("DrawnItem").gameObject);

			Engine.RegisterScene("LuckyDrawScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				LuckyDrawScene scene = Build.Controller<LuckyDrawScene>(ui);
				Title(ui);

				LuckyDrawBoard board = Part<LuckyDrawBoard>(scene, "_LuckyDrawBoard");
				Parts<BlockItem>(board, "_arrBlockItem", 14);

				LuckyDrawCheckBox left = Part<LuckyDrawCheckBox>(scene, "_LuckyDrawCheckBox_Left");
				LuckyDrawCheckBox right = Part<LuckyDrawCheckBox>(scene, "_LuckyDrawCheckBox_Right");
				left.m_nIndex = 1;
				right.m_nIndex = 2;
				Build.Set(left, "_LuckyDrawScene", scene);
				Build.Set(right, "_LuckyDrawScene", scene);
				Build.Set(Part<LuckyDrawStartButton>(scene, "_LuckyDrawStartButton"), "_LuckyDrawScene", scene);

				DrawnItemListView list = Part<DrawnItemListView>(scene, "_DrawnItemListView");
				DerbyInfiniteListPopulator rows = Part<DerbyInfiniteListPopulator>(list, "_DerbyInfiniteListPopulator");
				rows.gameObject.AddComponent<UIPanel>();
				rows.itemPrefab = Asset("Prefabs/LuckyDraw/DrawnItem");
				rows.cellHeight = 80f;

				// too few carrots or free tickets: the message, the shop and cancel buttons
				NotEnoughGoodsPopup notEnough = ScenePopup<NotEnoughGoodsPopup>(scene, "_NotEnoughGoodsPopup");
				LocalizedLabel(notEnough.gameObject, "Message", "LuckyDraw_NotEnoughCarrot");
				Button(notEnough, "BtnShop", "OnShopBtnClicked", "Shop");
				Button(notEnough, "BtnCancel", "OnCancelBtnClicked", "BtnMsg_Cancel");
				Part<LuckyDrawTutorial>(scene, "_LuckyDrawTutorial").gameObject.SetActive(false);
			});
		}

		//--------------------------------------------------------------------------------------------
		// roulette: the betting board (a zone per number and per outside bet), the wheel, the outcome and the notice

		static readonly RouletteGame.BET_TYPE[] OutsideBets =
		{
			RouletteGame.BET_TYPE.LIST_EVEN, RouletteGame.BET_TYPE.LIST_ODD, RouletteGame.BET_TYPE.LIST_RED, RouletteGame.BET_TYPE.LIST_BLACK,
			RouletteGame.BET_TYPE.LIST_1_TO_18, RouletteGame.BET_TYPE.LIST_19_TO_36, RouletteGame.BET_TYPE.LIST_1_TO_12,
			RouletteGame.BET_TYPE.LIST_13_TO_24, RouletteGame.BET_TYPE.LIST_25_TO_36, RouletteGame.BET_TYPE.LIST_0_OR_00,
		};

		/// <summary>The numbers an outside bet of the board covers.</summary>
		static bool Covers(RouletteGame.BET_TYPE bet, int n, RouletteGame.BET_COLOR color)
		{
			bool inside = n >= 1 && n <= 36;
			switch (bet)
			{
				case RouletteGame.BET_TYPE.LIST_EVEN: return inside && n % 2 == 0;
				case RouletteGame.BET_TYPE.LIST_ODD: return inside && n % 2 == 1;
				case RouletteGame.BET_TYPE.LIST_RED: return inside && color == RouletteGame.BET_COLOR.RED;
				case RouletteGame.BET_TYPE.LIST_BLACK: return inside && color == RouletteGame.BET_COLOR.BLACK;
				case RouletteGame.BET_TYPE.LIST_1_TO_18: return inside && n <= 18;
				case RouletteGame.BET_TYPE.LIST_19_TO_36: return n >= 19 && n <= 36;
				case RouletteGame.BET_TYPE.LIST_1_TO_12: return inside && n <= 12;
				case RouletteGame.BET_TYPE.LIST_13_TO_24: return n >= 13 && n <= 24;
				case RouletteGame.BET_TYPE.LIST_25_TO_36: return n >= 25 && n <= 36;
				case RouletteGame.BET_TYPE.LIST_0_OR_00: return n == 0 || n == 37;
			}
			return false;
		}

		/// <summary>A clip of the given length whose events call the named methods at the given times.</summary>
		static AnimationClip Clip(string name, float length, params object[] timesAndMethods)
		{
			var clip = new AnimationClip { name = name, length = length };
			for (int i = 0; i + 1 < timesAndMethods.Length; i += 2)
				clip.AddEvent(new AnimationEvent { time = Convert.ToSingle(timesAndMethods[i]), functionName = (string)timesAndMethods[i + 1] });
			return clip;
		}

		/// <summary>A label with the UILabelChange that switches its look.</summary>
		static UILabelChange LabelLook(GameObject parent, string name)
		{
			UILabel label = Build.Object<UILabel>(name, parent);
			return label.gameObject.AddComponent<UILabelChange>();
		}

		/// <summary>Sets a [Serializable] struct field of the inspector from name/value pairs.</summary>
		static void SetStruct(Component owner, string field, params object[] namesAndValues)
		{
			FieldInfo f = owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object boxed = Activator.CreateInstance(f.FieldType);
			for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
				f.FieldType.GetField((string)namesAndValues[i]).SetValue(boxed, namesAndValues[i + 1]);
			f.SetValue(owner, boxed);
		}

		/// <summary>A roulette chip (its sprites by chip slot, a count label with its looks).</summary>
		static RouletteChip Chip(GameObject parent)
		{
			RouletteChip chip = Build.Object<RouletteChip>("chip", parent);
			Build.Set(chip, "mAtlas", new UIAtlas[4]);
			Build.Set(chip, "mSpriteName", new[] { "", "chip_gold", "chip_silver", "chip_bronze" });
			UILabelChange count = LabelLook(chip.gameObject, "count");
			Build.Set(chip, "count", count.GetComponent<UILabel>());
			Build.Set(chip, "countAtt", count);
			return chip;
		}

		/// <summary>A number of the wheel shown by the outcome and the gacha counter; its turn ends with OnAnimEnd.</summary>
		static RouletteOutcomeNum Digit(GameObject parent, string name)
		{
			RouletteOutcomeNum digit = Build.Object<RouletteOutcomeNum>(name, parent);
			Animation anim = digit.gameObject.AddComponent<Animation>();
			anim.clip = Clip("OutcomeNum", 0.4f, 0.4f, "OnAnimEnd");
			Build.Set(digit, "anim", anim);
			return digit;
		}

		public static void RegisterRoulette()
		{
			Engine.RegisterScene("RouletteGameScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				RouletteGameScene scene = Build.Controller<RouletteGameScene>(ui);
				Title(ui);

				// the chip and currency selectors: toggles whose onChange the inspector points at the board
				RouletteBoard board = Build.Object<RouletteBoard>("board", ui);
				scene.board = board;
				foreach (string chipField in new[] { "bettingChipBronze", "bettingChipSilver", "bettingChipGold" })
				{
					UIToggle toggle = Build.Object<UIToggle>(chipField, ui);
					toggle.group = 1;
					toggle.onChange.Add(new EventDelegate(board, "OnSelectedChip"));
					SetStruct(board, chipField,
						"toggle", toggle,
						"activeCount", Build.Object<UILabel>("activeCount", toggle.gameObject),
						"deactiveCount", Build.Object<UILabel>("deactiveCount", toggle.gameObject),
						"selectActive", Build.Object("selectActive", toggle.gameObject),
						"btnTweenColor", Build.Object<TweenColor>("btnTweenColor", toggle.gameObject));
				}
				// (a currency's button tells the board once its toggle has switched)
				foreach (string goodsField in new[] { "bettingSelectCarrot", "bettingSelectG" })
				{
					UIToggle toggle = Build.Object<UIToggle>(goodsField, ui);
					toggle.group = 2;
					toggle.optionCanBeNone = true;
					toggle.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(board, "OnSelectedGoods"));
					UILabelChange exchange = LabelLook(toggle.gameObject, "exchange");
					UILabelChange count = LabelLook(toggle.gameObject, "count");
					SetStruct(board, goodsField,
						"toggle", toggle,
						"iconTweenAlpha", Build.Object<TweenAlpha>("iconTweenAlpha", toggle.gameObject),
						"exchange", exchange.GetComponent<UILabel>(), "exchangeAtt", exchange,
						"count", count.GetComponent<UILabel>(), "countAtt", count);
				}

				// the cells (a number each) and the zones a chip is placed on
				GameObject table = Build.Object("BoardTable", ui);
				var cells = new RouletteBoardCell[38];
				for (int n = 0; n < cells.Length; n++)
				{
					RouletteBoardCell cell = Build.Object<RouletteBoardCell>("cell" + n, table);
					cell.numberType = (RouletteGame.BET_TYPE)n;
					cell.colorType = n == 0 || n == 37 ? RouletteGame.BET_COLOR.GREEN : (n % 2 == 0) == (n <= 10 || (n >= 19 && n <= 28)) ? RouletteGame.BET_COLOR.BLACK : RouletteGame.BET_COLOR.RED;
					cell.prizeTexts = new string[0];
					cells[n] = cell;
				}
				for (int n = 0; n < cells.Length; n++)
				{
					RouletteBoardZone zone = Zone(table, scene, (RouletteGame.BET_TYPE)n);
					zone.numberCells.Add(cells[n]);
				}
				foreach (RouletteGame.BET_TYPE bet in OutsideBets)
				{
					RouletteBoardZone zone = Zone(table, scene, bet);
					RouletteBoardCell box = Build.Object<RouletteBoardCell>("cell" + bet, zone.gameObject);
					box.numberType = bet;
					box.prizeTexts = new string[0];
					zone.notNumberCells.Add(box);
					foreach (RouletteBoardCell cell in cells)
						if (Covers(bet, (int)cell.numberType, cell.colorType)) zone.numberCells.Add(cell);
				}

				// the wheel: its clips call back at their last frames
				RouletteWheel wheel = Build.Object<RouletteWheel>("wheel", ui);
				Animation wheelAnim = wheel.gameObject.AddComponent<Animation>();
				wheelAnim.AddClip(Clip("RouletteWheel_In", 1f, 1f, "OnInAnimationLastFrame"), "RouletteWheel_In");
				wheelAnim.AddClip(Clip("RouletteWheel_Play", 4f, 0f, "OnSpinSoundFrame", 3.5f, "OnPlayAnimationResultFrame", 4f, "OnPlayAnimationLastFrame"), "RouletteWheel_Play");
				wheelAnim.AddClip(Clip("RouletteWheel_Out", 0.5f, 0.5f, "OnOutAnimationLastFrame"), "RouletteWheel_Out");
				scene.wheel = wheel;

				// the outcome: its own clip (played as it shows) runs the ball effect; the win banners animate
				RouletteOutcome outcome = Build.Object<RouletteOutcome>("outcome", ui);
				Animation ball = outcome.gameObject.AddComponent<Animation>();
				ball.clip = Clip("OutcomeBallEffect", 1f, 0f, "OnBallEffectStart", 1f, "OnBallEffectEnd");
				ball.playAutomatically = true;
				foreach (string banner in new[] { "normalWin", "bigWin", "megaWin" })
				{
					GameObject go = Build.Object(banner, outcome.gameObject);
					go.AddComponent<Animation>();
					Build.Set(outcome, banner, go);
				}
				var digits = new RouletteOutcomeNum[11];
				for (int i = 0; i < digits.Length; i++) digits[i] = Digit(outcome.gameObject, "gainG" + i);
				Build.Set(outcome, "gainG", digits);
				Build.Set(outcome, "initDeactiveObjects", new GameObject[0]);
				scene.outcome = outcome;

				// the notice: four messages, the last ten results and the result text's clip
				RouletteNotice notice = Build.Object<RouletteNotice>("notice", ui);
				notice.noticeObjects = new System.Collections.Generic.List<GameObject>(Build.Objects(notice.gameObject, "notice", 4));
				notice.last10Record = Build.Array<RouletteRecord>(notice.gameObject, "last10Record", 10);
				Animation resultText = notice.gameObject.AddComponent<Animation>();
				resultText.AddClip(Clip("RouletteResultText", 2f, 2f, "OnResultTextLastFrame"), "RouletteResultText");
				scene.notice = notice;

				scene.labelSetCancelAll = LabelLook(Build.Object("btnCancelAll", ui), "label");
				scene.btnCancelAll = scene.labelSetCancelAll.transform.parent.gameObject.AddComponent<UIButton>();
				scene.labelSetCancelLast = LabelLook(Build.Object("btnCancelLast", ui), "label");
				scene.btnCancelLast = scene.labelSetCancelLast.transform.parent.gameObject.AddComponent<UIButton>();

				ScenePopup<RoulettePopup>(scene, "roulettePopup");
			});
		}

		/// <summary>A zone of the board: a release on it places a chip (its trigger is wired by the zone itself).</summary>
		static RouletteBoardZone Zone(GameObject table, RouletteGameScene scene, RouletteGame.BET_TYPE bet)
		{
			GameObject go = Build.Object("zone" + bet, table);
			go.AddComponent<UIEventTrigger>();
			go.AddComponent<BoxCollider2D>();
			RouletteBoardZone zone = go.AddComponent<RouletteBoardZone>();
			zone.RouletteGameScene = scene;
			zone.betType = bet;
			zone.notNumberCells = new System.Collections.Generic.List<RouletteBoardCell>();
			zone.numberCells = new System.Collections.Generic.List<RouletteBoardCell>();
			zone.chip = Chip(go);
			return zone;
		}

		//--------------------------------------------------------------------------------------------
		// horse collection: chapter tabs, the chapter's cards, the gate draw, Club K and combi bonus, the gallery, the tutorial

		/// <summary>The challenge panel of a card, inside its challenge content (the rookie indicator has a parent per indicator name).</summary>
		static void ChallengeParts(Component card)
		{
			Collection.Challenge challenge = Build.Object<Collection.Challenge>("_Challenge", Build.Get<GameObject>(card, "_goChallenge"));
			Build.Set(card, "_Challenge", challenge);
			Objects(challenge, "objRookieIndicatorParents", 2);
		}

		/// <summary>
		/// A sub-tab of a group, set into the owner's field: its change calls the owner's method with the toggle (or the
		/// toggle's member that valueField names) and the content it opens, as the inspector wires it.
		/// </summary>
		static void SubTab(MonoBehaviour owner, string field, string method, string valueField, int group, bool on, GameObject content)
		{
			UIToggle toggle = Part<UIToggle>(owner, field);
			toggle.group = group;
			toggle.value = on;
			var call = new EventDelegate(owner, method);
			call.parameters[0].obj = toggle;
			call.parameters[0].field = valueField;
			call.parameters[1].obj = content;
			toggle.onChange.Add(call);
		}

		public static void RegisterCollection()
		{
			// a row of the chapter's basic cards
			Engine.RegisterPrefab("Prefabs/Collection/BasicCardControl", () =>
			{
				Collection.BasicCardControl row = Build.Object<Collection.BasicCardControl>("BasicCardControl");
				foreach (string content in new[] { "_goChallenge", "_goBeforeReward", "_goAfterReward" })
					Build.Set(row, content, Inactive(Build.Object(content, row.gameObject)));
				ChallengeParts(row);
				return row.gameObject;
			});

			// the not-enough contents hold their text, which ChallengePopup only shows
			Build.Popup<Collection.ChallengePopup>("Prefabs/Popups/ChallengePopup", popup =>
			{
				LocalizedLabel(Build.Get<GameObject>(popup, "_goNotEnoughCarrotContent"), "Label", "Collection_Popup_ChallengePopup_Content_NotEnoughCarrot");
				LocalizedLabel(Build.Get<GameObject>(popup, "_goNotEnoughGemContent"), "Label", "Collection_Popup_ChallengePopup_Content_NotEnoughGem");
			});
			Build.Popup<Collection.CommonPopup>("Prefabs/Popups/CommonPopup");
			Build.Popup<Collection.TamingSuccessPopup>("Prefabs/Popups/TamingSuccessPopup");
			Build.Popup<Collection.ChapterCompletePopup>("Prefabs/Popups/ChapterCompletePopup");

			// the Club K page the lobby's and the carrot box's profile open; it shows a copy of its Club K panel
			Build.Popup<PopupClubK>("Prefabs/Popups/PopupClubK", popup =>
			{
				Collection.ClubK clubK = Build.Get<Collection.ClubK>(popup, "_clubK");
				ClubKParts(clubK);
				clubK.gameObject.SetActive(false);
			});

			Engine.RegisterScene("HorseCollectionScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				CollectionScene scene = Build.Controller<CollectionScene>(ui);

				// the gate draw, shown when a challenge starts
				Collection.GateGacha gacha = Receiving<Collection.GateGacha>("GateGacha", ui);
				var gates = new Collection.Gate[3];
				for (int i = 0; i < gates.Length; i++)
				{
					Collection.Gate gate = Build.Object<Collection.Gate>("Gate" + (i + 1), gacha.gameObject);
					Build.Set(gate, "_GateGacha", gacha);
					var doors = new GameObject[2];
					for (int d = 0; d < doors.Length; d++) doors[d] = Build.Object<UISprite>("door" + d, gate.gameObject).gameObject;
					Build.Set(gate, "_arrGateObject", doors);
					// the waiting loop and the flickering of the gates not picked
					GameObject wait = Build.Object("_goWaitForGacha", gate.gameObject);
					Build.Object<Animation>("aniWait", wait).clip = Clip("GateWait", 1f);
					Build.Set(gate, "_goWaitForGacha", wait);
					foreach (string flicker in new[] { "_goFlickeringHorseCard", "_goFlickeringGold" })
					{
						GameObject go = Build.Object(flicker, gate.gameObject);
						Animation anim = go.AddComponent<Animation>();
						anim.clip = Clip("GateFlickering", 1f);
						anim.playAutomatically = true;
						Build.Set(gate, flicker, go);
					}
					gates[i] = gate;
				}
				Build.Set(gacha, "_arrGate", gates);
				gacha.gameObject.SetActive(false);
				scene._gateGacha = gacha;

				// the tab contents (only the selected one is shown)
				Collection.Chapter chapter = Receiving<Collection.Chapter>("Chapter", ui);
				Collection.UltimateCardControl ultimate = Part<Collection.UltimateCardControl>(chapter, "_UltimateCardControl");
				foreach (string content in new[] { "_goDescription", "_goChallenge", "_goBeforeReward", "_goAfterReward" })
					Build.Set(ultimate, content, Inactive(Build.Object(content, ultimate.gameObject)));
				ChallengeParts(ultimate);
				Collection.BasicCardControlView rows = Part<Collection.BasicCardControlView>(chapter, "_BasicCardControlView");
				Build.Set(rows, "_goBasicCardControl", Asset("Prefabs/Collection/BasicCardControl"));
				chapter.gameObject.SetActive(false);
				Build.Set(scene, "_Chapter", chapter);

				GameObject comingSoon = Build.Object<Collection.ComingSoon>("ComingSoon", ui).gameObject;
				comingSoon.SetActive(false);
				Build.Set(scene, "_goComingSoon", comingSoon);
				GameObject help = Build.Object<Collection.Help>("Help", ui).gameObject;
				help.SetActive(false);
				Build.Set(scene, "_goHelp", help);

				Collection.ClubKAndCombiBonus clubKTab = Build.Object<Collection.ClubKAndCombiBonus>("ClubKAndCombiBonus", ui);
				Collection.ClubK clubK = Receiving<Collection.ClubK>("ClubK", clubKTab.gameObject);
				ClubKParts(clubK);
				Build.Set(clubKTab, "_ClubK", clubK);
				Collection.CombiBonus combi = Part<Collection.CombiBonus>(clubKTab, "_CombiBonus");
				// its two items (bonus 1 and 2) hold their cards' sprites and the select button's label deeper than the blank fields reach
				for (int index = 1; index <= 2; index++)
				{
					Collection.CombiBonusItem item = Part<Collection.CombiBonusItem>(combi, "_CombiBonusItem_" + index);
					Build.Set(item, "_nIndex", index);
					Collection.Bonus bonus = Part<Collection.Bonus>(item, "_Bonus");
					Build.Set(bonus, "_BtnSelectText", LocalizedLabel(bonus.gameObject, "_BtnSelectText", "Collection_Common_Select").gameObject.AddComponent<UILabelColor>());
				}
				combi.gameObject.SetActive(false);
				// the Club K and combi bonus sub-tabs
				SubTab(clubKTab, "_ToggleClubK", "OnTabChanged", "value", 10, true, clubK.gameObject);
				SubTab(clubKTab, "_ToggleCombiBonsus", "OnTabChanged", "value", 10, false, combi.gameObject);
				clubKTab.gameObject.SetActive(false);
				Build.Set(scene, "_goClubK", clubKTab.gameObject);

				Collection.UltimateGallery gallery = Build.Object<Collection.UltimateGallery>("UltimateGallery", ui);
				Collection.UltimateGalleryBigCard bigCard = Build.Object<Collection.UltimateGalleryBigCard>("UltimateGalleryBigCard", gallery.gameObject);
				Collection.UltimateGalleryCardView ultimates = Part<Collection.UltimateGalleryCardView>(gallery, "_UltimateGalleryCardView");
				Build.Set(ultimates, "_UltimateGallery", gallery);
				Build.Set(ultimates, "_UltimateGalleryBigCard", bigCard);
				Parts<Collection.UltimateGalleryCard>(ultimates, "_arrUltimateGalleryCard", 5);
				Collection.HiddenGalleryCardView hidden = Part<Collection.HiddenGalleryCardView>(gallery, "_HiddenGalleryCardView");
				Build.Set(hidden, "_UltimateGallery", gallery);
				Build.Set(hidden, "_UltimateGalleryBigCard", bigCard);
				Parts<Collection.HiddenGalleryCard>(hidden, "_arrHiddenGalleryCard", 5);
				// the ultimate and hidden gallery tabs; the hidden one opens from Club K9
				hidden.gameObject.SetActive(false);
				SubTab(gallery, "_UIToggleUltimate", "OnGalleryTabChanged", null, 11, true, ultimates.gameObject);
				SubTab(gallery, "_UIToggleHidden", "OnGalleryTabChanged", null, 11, false, hidden.gameObject);
				gallery.gameObject.SetActive(false);
				Build.Set(scene, "_UltimateGallery", gallery);

				// the tabs: five chapters, coming soon, help, Club K and combi bonus, the gallery
				Collection.CollectionTab tabs = Build.Object<Collection.CollectionTab>("CollectionTab", ui);
				Collection.ChapterButton[] chapters = Parts<Collection.ChapterButton>(tabs, "_arrChapterBtn", 5);
				foreach (Collection.ChapterButton button in chapters) button.gameObject.AddComponent<BoxCollider>();
				Build.Set(scene, "_CollectionTab", tabs);

				// the tutorial of the first visit and its steps (each shown while it plays)
				Collection.TutorialCollection tutorial = Receiving<Collection.TutorialCollection>("TutorialCollection", ui);
				foreach (string step in new[] { "_StepIntro", "_StepChapterExplanation", "_StepTabExplanation", "_StepGachaWithCarrot", "_StepGachaWithGem", "_StepClubKAndCombiBonus" })
				{
					FieldInfo f = typeof(Collection.TutorialCollection).GetField(step, BindingFlags.Instance | BindingFlags.NonPublic);
					Component c = Build.Object(step, tutorial.gameObject).AddComponent(f.FieldType);
					if (c is Collection.StepGachaWithGem || c is Collection.StepGachaWithCarrot) Build.Set(c, "_GateGacha", gacha);
					c.gameObject.SetActive(false);
					f.SetValue(tutorial, c);
				}
			});
		}

		/// <summary>The Club K panel: my grade and reward, and the benefit pages with a dot per grade.</summary>
		static void ClubKParts(Collection.ClubK clubK)
		{
			Collection.BenefitInfo benefit = Part<Collection.BenefitInfo>(clubK, "_BenefitInfo");
			Parts<UISprite>(Part<Collection.Navigation>(benefit, "_Navigation"), "_arrSpriteNavi", 10);
			clubK._uiPanel = clubK.gameObject.AddComponent<UIPanel>();
		}

		//--------------------------------------------------------------------------------------------
		// events: the event scene's banner lists and its four event pages, and the event popups of the lobby

		/// <summary>The attendance calendar: its day items are made from two item prefabs.</summary>
		static void AttendParts(PopupAttendEventCtrl calendar)
		{
			Build.Set(calendar, "dayItemPrefab", Asset("Prefabs/Event/AttendEventDayItem").GetComponent<AttendEventDayItem>());
			Build.Set(calendar, "day7ItemPrefab", Asset("Prefabs/Event/AttendEvent7thDayItem").GetComponent<AttendEvent7thDayItem>());
		}

		public static void RegisterEvents()
		{
			Engine.RegisterPrefab("Prefabs/Event/AttendEventDayItem", () => Build.Object<AttendEventDayItem>("AttendEventDayItem").gameObject);
			Engine.RegisterPrefab("Prefabs/Event/AttendEvent7thDayItem", () => Build.Object<AttendEvent7thDayItem>("AttendEvent7thDayItem").gameObject);
			Engine.RegisterPrefab("Prefabs/Event/LevelUpEventItem", () => Build.Object<LevelUpEventItem>("LevelUpEventItem").gameObject);
			Engine.RegisterPrefab("Prefabs/Event/BannerItemING", () => Build.Object<BannerItemING>("BannerItemING").gameObject);
			Engine.RegisterPrefab("Prefabs/Event/BannerItemConstant", () => Build.Object<BannerItemConstant>("BannerItemConstant").gameObject);
			Engine.RegisterPrefab("Prefabs/Event/InviteFriendItem", () => Build.Object<InviteFriendItemBehavior>("InviteFriendItem").gameObject);
			Engine.RegisterPrefab("Prefabs/Event/InviteFriendSection", () => Build.Object<InviteFriendSectionBehavior>("InviteFriendSection").gameObject);

			// the attendance calendar opened at the first lobby entry of a day (outside the event scene: no page list)
			Engine.RegisterPrefab("Prefabs/Popups/PopupAttendEventCtrl", () =>
			{
				GameObject root = Build.Object("PopupAttendEventCtrl");
				root.AddComponent<UIPanel>();
				PopupAttendEventCtrl calendar = root.AddComponent<PopupAttendEventCtrl>();
				Engine.LeaveEmpty(calendar, "_EventListView");
				AttendParts(calendar);
				return root;
			});

			// the login popups of the connection-time and invitation events, and the image event popups
			Build.Popup<PopupEvent>("Prefabs/Popups/PopupEvent", popup => popup.labelPeopleCount = Build.Array<UILabel>(popup.gameObject, "labelPeopleCount", 4));
			Build.Popup<ImageURLEventPopup>("Prefabs/Popups/ImageURLEventPopup");

			Engine.RegisterScene("EventScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				EventScene scene = Build.Controller<EventScene>(ui);

				// the event pages, side by side, shown one at a time over the banners
				EventListView pages = Build.Object<EventListView>("EventListView", ui);
				GameObject events = Build.Object("_goEvents", pages.gameObject);
				Build.Set(pages, "_goEvents", events);
				Navigation dots = Part<Navigation>(pages, "_Navigation");
				Build.Set(dots, "spDot", Inactive(Build.Object<UISprite>("spDot", dots.gameObject).gameObject).GetComponent<UISprite>());

				PopupAttendEventCtrl attend = Build.Object<PopupAttendEventCtrl>("PopupAttendEventCtrl", events);
				Build.Set(attend, "_EventListView", pages);
				AttendParts(attend);

				TimeonlineEventPopup timeOnline = Receiving<TimeonlineEventPopup>("TimeonlineEventPopup", events);
				Parts<UISprite>(timeOnline, "spMyHourDot", 4);
				Parts<UISprite>(timeOnline, "spAddItemBubble", 4);
				Parts<TimeonlineEventItem>(timeOnline, "RewardItem", 4);

				InviteFriendEventPopup invite = Receiving<InviteFriendEventPopup>("InviteFriendEventPopup", events);
				Build.Set(invite, "_EventListView", pages);
				FriendListView friends = Part<FriendListView>(invite, "_FriendListView");
				Build.Set(friends, "_InviteFriendEventPopup", invite);
				DerbyInfiniteListPopulator friendList = Part<DerbyInfiniteListPopulator>(friends, "_DerbyInfiniteListPopulator");
				friendList.itemPrefab = Asset("Prefabs/Event/InviteFriendItem");
				// the row after the loaded contacts while the address book holds more: its button loads the next ones
				friendList.sectionPrefab = Asset("Prefabs/Event/InviteFriendSection");
				Build.Set(scene, "_InviteFriendEventPopup", invite);

				LevelUpEventPopup levelUp = Receiving<LevelUpEventPopup>("LevelUpEventPopup", events);
				Build.Set(levelUp, "levelUpItemPrefab", Asset("Prefabs/Event/LevelUpEventItem").GetComponent<LevelUpEventItem>());
				Part<LevelUpEventRewardPopup>(levelUp, "rewardPopup").gameObject.SetActive(false);
				Part<UIButton>(levelUp, "btnReward").onClick.Add(new EventDelegate(levelUp, "OnClickReward"));

				Build.Set(pages, "_arrGoEvent", new[] { attend.gameObject, timeOnline.gameObject, invite.gameObject, levelUp.gameObject });
				pages.gameObject.SetActive(false);

				// the banners: a rotating list and a fixed grid; a banner opens its event page
				EventSceneBannerListING rotating = Build.Object<EventSceneBannerListING>("EventSceneBannerListING", ui);
				Build.Set(rotating, "bannerItemINGPrefab", Asset("Prefabs/Event/BannerItemING").GetComponent<BannerItemING>());
				Build.Set(rotating, "_EventListView", pages);
				Build.Set(scene, "bannerList1", rotating);
				EventSceneBannerListConstant grid = Build.Object<EventSceneBannerListConstant>("EventSceneBannerListConstant", ui);
				Build.Set(grid, "bannerItemConstantPrefab", Asset("Prefabs/Event/BannerItemConstant").GetComponent<BannerItemConstant>());
				Build.Set(grid, "_EventListView", pages);
				Build.Set(scene, "bannerList2", grid);
			});
		}

		//--------------------------------------------------------------------------------------------
		// the gacha slot machine (opened from the lobby's gacha button and the shop)

		/// <summary>Labels a button of the slot shows in three states, each under its own object.</summary>
		static void ButtonLabels(GachaSlot slot, string field, GameObject parent)
		{
			var labels = new UILabel[3];
			for (int i = 0; i < labels.Length; i++) labels[i] = Build.Object<UILabel>("label", Build.Object(field + i, parent));
			Build.Set(slot, field, labels);
		}

		/// <summary>
		/// An animated part that reports to its script's OnAnimation (GachaSlot, FreeTicket) by its name: a relay
		/// (MonoBehaviourDalberen, linked by that script when it starts) on the animated object, whose clip of the given
		/// length ends with the event passing that object on. Without a report the clip has no event.
		/// </summary>
		internal static Animation Reporting(Animation anim, string name, float length, bool report = true)
		{
			anim.gameObject.name = name;
			anim.gameObject.AddComponent<MonoBehaviourDalberen>();
			anim.clip = Clip(name, length);
			if (report) anim.clip.AddEvent(new AnimationEvent { time = length, functionName = "OnAnimation", objectReferenceParameter = anim.gameObject });
			return anim;
		}

		public static void RegisterGacha()
		{
			Engine.RegisterPrefab("Prefabs/Gacha/GachaHistoryItem", () => Build.Object<GachaHistoryItem>("GachaHistoryItem").gameObject);

			Build.Popup<GachaSlot>("Prefabs/GachaSlot", slot =>
			{
				GameObject buttons = Build.Object("Buttons", slot.gameObject);
				foreach (string field in new[] { "m_labelSpinA", "m_labelSpinB", "m_labelSpinC", "m_labelPriceA", "m_labelPriceB", "m_labelPriceC" })
					ButtonLabels(slot, field, buttons);
				// the reward table (a label per reward type), the gold counter (9 digits and their separators)
				slot.m_rewards = Build.Array<UILabel>(slot.gameObject, "m_rewards", 8);
				var digits = new RouletteOutcomeNum[11];
				for (int i = 0; i < digits.Length; i++) digits[i] = Digit(slot.gameObject, "m_numbers" + i);
				slot.m_numbers = digits;
				// the lever pulled (the reels start), the winning line shown, the result's effect (the next spin)
				Reporting(slot.m_aniLever, "Lever", 0.5f);
				Reporting(slot.m_aniLine, "Line", 1f);
				Reporting(slot.m_aniNew, "ResultEffect", 1.5f);
				// three reels of three symbols, a gap apart (the middle one shows): a stopped reel bounces with its clip; a
				// symbol (its sprite on its own object, as SpinStart moves both) glows on a jackpot, and the last reel's
				// symbols report when the glow is over
				string[] reels = { "m_symbols1", "m_symbols2", "m_symbols3" };
				for (int r = 0; r < reels.Length; r++)
				{
					Animation strip = Reporting(Build.Object<Animation>("Rolling", slot.gameObject), "Rolling", 0.3f);
					GachaSymbol[] symbols = Build.Array<GachaSymbol>(strip.gameObject, "symbol", 3);
					for (int i = 0; i < symbols.Length; i++)
					{
						symbols[i].transform.localPosition = new Vector3(0f, i == 2 ? -100f : i * 100f, 0f);
						symbols[i].m_sprite = symbols[i].gameObject.AddComponent<UISprite>();
						symbols[i].m_ani = Reporting(Build.Object<Animation>("Symbol", symbols[i].gameObject), "Symbol", 2f, r == reels.Length - 1);
					}
					Build.Set(slot, reels[r], symbols);
				}
				Build.Object<UIGrid>("Grid", slot.m_historyScroll.gameObject);
				slot.m_historyItem = Asset("Prefabs/Gacha/GachaHistoryItem");
			});
		}

		/// <summary>What a carrot field and a gem mine both hold: the upgrade sign and the done mark pointing back at the plot.</summary>
		static void FarmParts(FarmBase plot)
		{
			UIButton sign = Part<UIButton>(plot, "btnUpgradeSign");
			sign.gameObject.AddComponent<UpgradeSignCtrl>();
			DoneMark done = Part<DoneMark>(plot, plot is CarrotFarm ? "FarmDoneMark" : "MineDoneMark");
			Build.Set(done, "objFarm", plot);
		}
	}
}
