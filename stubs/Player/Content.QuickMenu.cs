// Part of the start that stands in for the Unity player: the quick-menu root (menu bar and its window panels) kept across scenes.
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static partial void RegisterQuickMenu()
		{
			// QuickMenuResourceLauncher instantiates it once; DontDestroy keeps it across scene loads
			Engine.RegisterPrefab("Prefabs/QuickMenuRoot", () =>
			{
				GameObject root = Build.Object("QuickMenuRoot");
				root.AddComponent<UIRoot>();
				root.AddComponent<DontDestroy>();
				root.AddComponent<UIRootQuickMenu>();
				return root;
			});
		}
	}
}
