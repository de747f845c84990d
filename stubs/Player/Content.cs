// Part of the start that stands in for the Unity player: what Unity's scene and prefab files would hold, registered with the engine.
namespace Player
{
	/// <summary>Registers every scene and prefab builder with the engine.</summary>
	public static partial class Content
	{
		public static void Register()
		{
			RegisterCommon();
			RegisterLogin();
		}
	}
}
