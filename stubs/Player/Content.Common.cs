// Part of the start that stands in for the Unity player: the prefabs every scene shares (ProjectCommon, GlobalRoot, message boxes).
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static void RegisterCommon()
		{
			// the persistent root the first Launcher instantiates: Global and its parts, the network, the managers
			Engine.RegisterPrefab("ProjectCommon", () =>
			{
				GameObject go = Build.Object("ProjectCommon");
				go.tag = "CommonNetworkReceiveLayer";
				go.AddComponent<Global>();
				go.AddComponent<GlobalSceneControl>();
				go.AddComponent<GlobalSound>();
				go.AddComponent<GlobalOption>();
				go.AddComponent<GlobalTimer>();
				go.AddComponent<GlobalRaceInfo>();
				go.AddComponent<GlobalStarter>();
				go.AddComponent<RCNet>();
				go.AddComponent<ProtocolConvertor>();
				go.AddComponent<SendPacketProcessing>();
				go.AddComponent<ReceivePacketProcessing>();
				go.AddComponent<BannerManager>();
				go.AddComponent<ResourceManager>();
				go.AddComponent<PlayerPhotoManager>();
				go.AddComponent<SoundManager>();
				return go;
			});

			// what GlobalCamera.Inst loads: the loading indicator and the error box shown across scenes. GlobalCamera sits
			// on the root (DontDestroyOnLoad keeps only roots); the root is on a layer of its own, so that popups (layer 0)
			// go to the scene's UI root (MibeRel.GetUIRoot); the camera with the indicators and the box is off until shown.
			Engine.RegisterPrefab("Prefabs/GlobalRoot", () =>
			{
				GameObject root = Build.Object("GlobalRoot");
				root.layer = 8;
				root.AddComponent<UIRoot>();
				GlobalCamera camera = root.AddComponent<GlobalCamera>();
				GameObject cameraObject = Build.Object("Camera", root);
				GameObject indicator = Build.Object("Indicator", cameraObject);
				indicator.SetActive(false);
				LoadingRaceTrackScene loading = Build.Object<LoadingRaceTrackScene>("LoadingRaceTrackScene", cameraObject);
				loading.gameObject.AddComponent<UIPanel>();
				Build.Set(loading, "_arrTextureCharacter", Build.Array<UITexture>(loading.gameObject, "Character", 4));
				Engine.FillFields(loading.gameObject);
				loading.gameObject.SetActive(false);
				ErrorMsgBox box = MsgBoxPrefab<ErrorMsgBox>("MsgBox", cameraObject);
				box.gameObject.SetActive(false);
				Build.Set(camera, "_GlobalCamera", cameraObject);
				Build.Set(camera, "_Indicator", indicator);
				Build.Set(camera, "_IndicatorRaceTrackScene", loading);
				Build.Set(camera, "_MsgBox", box);
				cameraObject.SetActive(false);
				return root;
			});

			// RaceInfo.OnAwake clones it under ProjectCommon (the race content builds it out)
			Engine.RegisterPrefab("SimulatorData", () => Build.Object<SimulatorData>("SimulatorData").gameObject);

			Engine.RegisterPrefab("Prefabs/Popups/MsgBox", () => MsgBoxPrefab<MsgBox>("MsgBox").gameObject);
			Engine.RegisterPrefab("Prefabs/Popups/ErrorMsgBox", () => MsgBoxPrefab<ErrorMsgBox>("ErrorMsgBox").gameObject);
			// the box a socket error opens (PopupManager.CreateDebugQuitPopup)
			Build.Popup<PopupError>("Prefabs/Popups/PopupError");
		}

		/// <summary>A message box: title, message, and each button with its label on it.</summary>
		static T MsgBoxPrefab<T>(string name, GameObject parent = null) where T : MsgBox
		{
			GameObject root = Build.Object(name, parent);
			root.AddComponent<UIPanel>();
			T box = root.AddComponent<T>();
			box.m_TitleLable = Build.Object<UILabel>("Title", root);
			box.m_MsgLabel = Build.Object<UILabel>("Message", root);
			box._btnOK = Build.Object("BtnOK", root);
			box.m_OKButtonLabel = Build.Object<UILabel>("ButtonOK", box._btnOK);
			box._btnYes = Build.Object("BtnYes", root);
			box.m_YesButtonLabel = Build.Object<UILabel>("ButtonYes", box._btnYes);
			box._btnNo = Build.Object("BtnNo", root);
			box.m_NoButtonLabel = Build.Object<UILabel>("ButtonNo", box._btnNo);
			return box;
		}
	}
}
