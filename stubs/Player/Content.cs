// Part of the start that stands in for the Unity player: what Unity's scene and prefab files would hold, registered with the engine.
namespace Player
{
	/// <summary>Registers every scene and prefab builder with the engine (one file per area).</summary>
	public static partial class Content
	{
		public static void Register()
		{
			RegisterCommon();
			RegisterLogin();
			RegisterLobby();
			RegisterQuickMenu();
			RegisterRace();
			RegisterSocial();
			RegisterMiniGames();
		}

		static partial void RegisterLobby();
		static partial void RegisterQuickMenu();
		static partial void RegisterRace();
		static partial void RegisterSocial();
		static partial void RegisterMiniGames();
	}
}
