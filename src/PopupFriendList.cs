/*
 * Singleton popup for the friend list. Create instantiates the prefab only when no instance
 * exists, and Destroy and the exit button remove it. OnDestroy clears the static field however the
 * object goes. The type-directly button opens PopupTypeDirectly on top.
 */
using System;
using UnityEngine;

public class PopupFriendList : PopupBase
{
	public PopupFriendList()
	{
	}
	public static PopupFriendList Inst
	{
		get
		{
			return PopupFriendList.s_instance;
		}
	}
	public static PopupFriendList Create()
	{
		// A second Create makes no new copy; it calls CAssert.Test with false.
		if (null == PopupFriendList.s_instance)
		{
			PopupFriendList.s_instance = MibeRel.Instantiate_UIRoot<PopupFriendList>("Prefabs/Popups/PopupFriendList");
		}
		else
		{
			CAssert.Test(false, new object[0]);
		}
		return PopupFriendList.s_instance;
	}
	public static void Destroy()
	{
		if (null != PopupFriendList.s_instance)
		{
			UnityEngine.Object.Destroy(PopupFriendList.s_instance.gameObject);
			PopupFriendList.s_instance = null;
		}
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this == PopupFriendList.s_instance)
		{
			PopupFriendList.s_instance = null;
		}
	}
	public void OnClicExit()
	{
		PopupFriendList.Destroy();
	}
	public void OnClickTypeDirectly()
	{
		PopupTypeDirectly.Create().InstantShow();
	}
	protected static PopupFriendList s_instance = null;
}
