// Part of the start that stands in for the Unity player: the login scene and the popups of the way from login to the lobby.
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static void RegisterLogin()
		{
			Engine.RegisterScene("LoginScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();
				LoginScene scene = Build.Controller<LoginScene>(ui);

				// the loading bar: its change shows the percent (LoginScene.OnProgressBarValueChange, wired in the inspector)
				DerbyUISlider bar = Build.Object<DerbyUISlider>("ProgressBar", ui);
				bar.value = 0f;
				bar.onChange.Add(new EventDelegate(scene, "OnProgressBarValueChange"));
				Build.Set(scene, "_progressBarLoading", bar);

				// the title animation: the emblem and three lights (shown by TitleSceneUI.LightAni)
				TitleSceneUI title = Build.Object<TitleSceneUI>("TitleSceneUI", ui);
				title._goEmblem = Build.Object("Emblem", title.gameObject);
				title._goEmblem.AddComponent<UISpriteAnimation>();
				title._goLight = Build.Objects(title.gameObject, "Light", 3);
				foreach (GameObject light in title._goLight)
				{
					light.AddComponent<TweenAlpha>().enabled = false;
					light.AddComponent<TweenScale>().enabled = false;
					light.SetActive(false);
				}

				// the language panel LoginPopup opens: one toggle a language, in the order SelectLanguage reads them
				SelectLanguage language = Build.Object<SelectLanguage>("SelectLanguage", ui);
				language.gameObject.AddComponent<UIPanel>();
				string[] languages = { "English", "Japanese", "SimplifiedChinese", "TraditionalChinese", "Korean", "BahasaMalaysia" };
				UIToggle[] toggles = Build.Array<UIToggle>(language.gameObject, "Toggle", languages.Length);
				for (int i = 0; i < toggles.Length; i++)
				{
					toggles[i].group = 1;
					Build.Object<UILabel>("Label", toggles[i].gameObject).gameObject.AddComponent<UILocalize>().key = languages[i];
				}
				Build.Set(language, "_toggle", toggles);
				language.gameObject.SetActive(false);
				Build.Set(scene, "_selectLanaguage", language);
			});

			// the world change a member asks for (PopupSelectWorld.Create): its two world buttons as PopupNickWorld's
			Build.Popup<PopupSelectWorld>("Prefabs/Popups/PopupSelectWorld", popup =>
			{
				WorldButton(Build.Get<ButtonWorld>(popup, "_buttonWorld1"), 1);
				WorldButton(Build.Get<ButtonWorld>(popup, "_buttonWorld2"), 2);
			});
			Build.Popup<LoginPopup>("Prefabs/Popups/PopupLogin");

			Build.Popup<PopupNickWorld>("Prefabs/Popups/PopupNickWorld", popup =>
			{
				// the nickname field: its label is the one OnClickOK reads; typing runs OnChangeNickValue
				UIInput input = Build.Get<UIInput>(popup, "_inputNick");
				UILabel nick = Build.Get<UILabel>(popup, "_labelNick");
				nick.transform.parent = input.transform;
				input.label = nick;
				input.onChange.Add(new EventDelegate(popup, "OnChangeNickValue"));

				// the marks of the server's check and the disabled OK button are off until the first answer
				Build.Get<GameObject>(popup, "_goNickPossible").SetActive(false);
				Build.Get<GameObject>(popup, "_goNickImpossible").SetActive(false);
				Build.Get<GameObject>(popup, "_btnOK_Disabled").SetActive(false);

				// two world buttons (OnClickWorld1/2), each with its name and three beads
				ButtonWorld[] worlds = Build.Array<ButtonWorld>(popup.gameObject, "ButtonWorld", 2);
				for (int i = 0; i < worlds.Length; i++) WorldButton(worlds[i], i + 1);
				Build.Set(popup, "_buttonWorld", worlds);
			});
		}

		/// <summary>A world button: the world's name (localized), its three beads; the present and my-world marks off.</summary>
		static void WorldButton(ButtonWorld button, int world)
		{
			UILabel name = Build.Object<UILabel>("World" + world, button.gameObject);
			name.gameObject.AddComponent<UILocalize>().key = "World" + world;
			Build.Set(button, "_labelWorld", name);
			Build.Set(button, "_spriteBead", Build.Array<UISprite>(button.gameObject, "Bead", 3));
			Engine.FillFields(button.gameObject);
			Build.Get<GameObject>(button, "_present").SetActive(false);
			Build.Get<GameObject>(button, "_goMyWorld").SetActive(false);
		}
	}
}
