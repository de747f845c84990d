/*
 * Singleton popup for the gift friend list. Create instantiates the prefab only when none exists
 * and otherwise calls CAssert.Test with false. Destroy and the exit button remove it, and
 * OnDestroy clears the static field when this object is the stored instance.
 */
using System;
using UnityEngine;

public class PopupGiftFriendList : PopupBase
{
	public PopupGiftFriendList()
	{
	}
	public static PopupGiftFriendList Inst
	{
		get
		{
			return PopupGiftFriendList.s_instance;
		}
	}
	public static PopupGiftFriendList Create()
	{
		if (null == PopupGiftFriendList.s_instance)
		{
			PopupGiftFriendList.s_instance = MibeRel.Instantiate_UIRoot<PopupGiftFriendList>("Prefabs/Popups/PopupGiftFriendList");
		}
		else
		{
			CAssert.Test(false, new object[0]);
		}
		return PopupGiftFriendList.s_instance;
	}
	public static void Destroy()
	{
		if (null != PopupGiftFriendList.s_instance)
		{
			UnityEngine.Object.Destroy(PopupGiftFriendList.s_instance.gameObject);
			PopupGiftFriendList.s_instance = null;
		}
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this == PopupGiftFriendList.s_instance)
		{
			PopupGiftFriendList.s_instance = null;
		}
	}
	public void OnClicExit()
	{
		PopupGiftFriendList.Destroy();
	}
	protected static PopupGiftFriendList s_instance = null;
}
