// Part of the replacement for the NGUI toolkit: NGUITools, the object helpers the game calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>True when the object exists and is active in the hierarchy.</summary>
	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	/// <summary>The first camera that draws the given layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Object.FindObjectsOfType<Camera>())
			if ((cam.cullingMask & mask) != 0) return cam;
		return null;
	}

	/// <summary>Adds a child object to go carrying a sprite of the atlas, on go's layer.</summary>
	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth)
	{
		GameObject child = new GameObject("Sprite");
		child.layer = go.layer;
		Transform t = child.transform;
		t.parent = go.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;

		UISprite sprite = child.AddComponent<UISprite>();
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		sprite.depth = depth;
		return sprite;
	}
}
