// Part of the start that stands in for the Unity player: the login scene and the popups of the way from login to the lobby.
using System.Reflection;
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
				PrefabFields.Set(scene, "_progressBarLoading", bar);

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
				PrefabFields.Set(language, "_toggle", toggles);
				language.gameObject.SetActive(false);
				PrefabFields.Set(scene, "_selectLanaguage", language);
			});

			Build.Popup<LoginPopup>("Prefabs/Popups/PopupLogin");

			Build.Popup<PopupNickWorld>("Prefabs/Popups/PopupNickWorld", popup =>
			{
				// the nickname field: its label is the one OnClickOK reads; typing runs OnChangeNickValue
				UIInput input = PrefabFields.Get<UIInput>(popup, "_inputNick");
				UILabel nick = PrefabFields.Get<UILabel>(popup, "_labelNick");
				nick.transform.parent = input.transform;
				input.label = nick;
				input.onChange.Add(new EventDelegate(popup, "OnChangeNickValue"));

				// the marks of the server's check and the disabled OK button are off until the first answer
				PrefabFields.Get<GameObject>(popup, "_goNickPossible").SetActive(false);
				PrefabFields.Get<GameObject>(popup, "_goNickImpossible").SetActive(false);
				PrefabFields.Get<GameObject>(popup, "_btnOK_Disabled").SetActive(false);

				// two world buttons (OnClickWorld1/2), each with its name and three beads
				ButtonWorld[] worlds = Build.Array<ButtonWorld>(popup.gameObject, "ButtonWorld", 2);
				for (int i = 0; i < worlds.Length; i++)
				{
					UILabel name = Build.Object<UILabel>("World" + (i + 1), worlds[i].gameObject);
					name.gameObject.AddComponent<UILocalize>().key = "World" + (i + 1);
					PrefabFields.Set(worlds[i], "_labelWorld", name);
					PrefabFields.Set(worlds[i], "_spriteBead", Build.Array<UISprite>(worlds[i].gameObject, "Bead", 3));
					Engine.FillFields(worlds[i].gameObject);
					PrefabFields.Get<GameObject>(worlds[i], "_present").SetActive(false);
					PrefabFields.Get<GameObject>(worlds[i], "_goMyWorld").SetActive(false);
				}
				PrefabFields.Set(popup, "_buttonWorld", worlds);
			});
		}
	}

	/// <summary>Sets and reads the private inspector fields a scene or prefab file would hold.</summary>
	static class PrefabFields
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static FieldInfo Field(object owner, string name)
		{
			for (System.Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Fields | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			throw new System.ArgumentException("no field " + name + " on " + owner.GetType().Name);
		}

		public static void Set(object owner, string name, object value) { Field(owner, name).SetValue(owner, value); }

		public static T Get<T>(object owner, string name) { return (T)Field(owner, name).GetValue(owner); }
	}
}
