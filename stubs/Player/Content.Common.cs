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

			// what GlobalCamera.Inst loads: the loading indicator and the error box shown across scenes
			Engine.RegisterPrefab("Prefabs/GlobalRoot", () =>
			{
				GameObject root = Build.Object("GlobalRoot");
				root.AddComponent<UIRoot>();
				Build.Object<GlobalCamera>("GlobalCamera", root);
				return root;
			});

			// RaceInfo.OnAwake clones it under ProjectCommon (the race content builds it out)
			Engine.RegisterPrefab("SimulatorData", () => Build.Object<SimulatorData>("SimulatorData").gameObject);

			Build.Popup<MsgBox>("Prefabs/Popups/MsgBox");
			Build.Popup<ErrorMsgBox>("Prefabs/Popups/ErrorMsgBox");
		}
	}
}
