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
				Build.Controller<LoginScene>(ui);
			});
			Build.Popup<LoginPopup>("Prefabs/Popups/PopupLogin");
			Build.Popup<PopupNickWorld>("Prefabs/Popups/PopupNickWorld");
		}
	}
}
