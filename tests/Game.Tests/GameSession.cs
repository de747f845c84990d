using System;
using System.IO;
using GameServer;
using Player;
using UnityEngine;
using Xunit;

/// <summary>The engine is one per process: every test that boots the game runs in this collection, one at a time.</summary>
[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection { }

/// <summary>
/// Boots exactly what the Player boots (same Host, same builders, the server stand-in in process, a temp data folder)
/// and drives it as a user would, through the Player's own commands.
/// </summary>
public sealed class GameSession : IDisposable
{
	public readonly Host Host;
	public readonly string DataPath;
	/// <summary>What Debug.Log printed during the run.</summary>
	public readonly StringWriter Log = new StringWriter();
	readonly bool _ownsData;

	public Server Server { get { return Host.Server; } }

	/// <summary>
	/// Server settings for tests: the race cycle runs on the engine's clock, which the ticks run ahead of the wall clock as
	/// fast as the machine allows, so the race and its result last as long as the client plays them whatever the load;
	/// the betting is short.
	/// </summary>
	public static ServerSettings FastServer()
	{
		return new ServerSettings { BettingSeconds = 20, Clock = () => Time.realtimeSinceStartup };
	}

	GameSession(string dataPath, ServerSettings settings, bool ownsData)
	{
		DataPath = dataPath;
		_ownsData = ownsData;
		Host = new Host(new HostOptions { DataPath = dataPath, ServerSettings = settings ?? FastServer(), Log = Log });
		Host.Start();
	}

	/// <summary>A first start on a new data folder (deleted at the end).</summary>
	public static GameSession Start(ServerSettings settings = null)
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		return new GameSession(path, settings, true);
	}

	/// <summary>Another start on a data folder that a session has used (the caller deletes it).</summary>
	public static GameSession Restart(string dataPath, ServerSettings settings = null)
	{
		return new GameSession(dataPath, settings, false);
	}

	public bool TickUntil(Func<bool> condition, float maxSeconds = 60f) { return Host.TickUntil(condition, maxSeconds); }

	public void Wait(float seconds) { Host.Wait(seconds, false); }

	/// <summary>`click Type.Method [arg]`.</summary>
	public object Click(string typeDotMethod, string arg = null)
	{
		int dot = typeDotMethod.LastIndexOf('.');
		return Commands.Click(typeDotMethod.Substring(0, dot), typeDotMethod.Substring(dot + 1), arg);
	}

	/// <summary>`input Type.field text`.</summary>
	public void Input(string typeDotField, string text)
	{
		int dot = typeDotField.LastIndexOf('.');
		Commands.Input(typeDotField.Substring(0, dot), typeDotField.Substring(dot + 1), text);
	}

	/// <summary>`screen`.</summary>
	public string Screen() { return Commands.Screen(); }

	/// <summary>
	/// From a fresh start to the lobby as a new user goes: the guest login and its confirmation, then on the nickname
	/// popup (once the suggested name is checked) the nickname typed, the first world and OK; ticks until the lobby runs.
	/// </summary>
	public void EnterLobby(string nick = "Tester")
	{
		Assert.True(TickUntil(() => Find<LoginPopup>() != null), "no login popup\n" + Log);
		Click("LoginPopup.OnGuestBtnClicked");
		Assert.True(TickUntil(() => Find<MsgBox>() != null), "no guest confirmation\n" + Log);
		Click("MsgBox.OnMsgBoxYesClicked");
		Assert.True(TickUntil(() => NickMark("_goNickPossible") || NickMark("_goNickImpossible")), "no nickname popup\n" + Log);
		Input("PopupNickWorld._inputNick", nick);
		Click("PopupNickWorld.OnClickWorld1");
		Click("PopupNickWorld.OnClickOK");
		Assert.True(TickUntil(LobbyRuns), "the lobby did not start\n" + Log);
	}

	/// <summary>Whether the nickname popup shows that mark of the server's check (_goNickPossible, _goNickImpossible).</summary>
	public static bool NickMark(string mark)
	{
		PopupNickWorld popup = Find<PopupNickWorld>();
		return popup != null && popup.transform.Find(mark).gameObject.activeSelf;
	}

	/// <summary>The lobby scene is loaded, started and its loading is over.</summary>
	public static bool LobbyRuns()
	{
		return Find<LobbyScene>() != null && Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene
			&& Global.Inst.SceneControl.SceneChange == SCENE.NONE;
	}

	/// <summary>The active component of T (the newest), or null.</summary>
	public static T Find<T>() where T : Component
	{
		foreach (T c in UnityEngine.Object.FindObjectsOfType<T>()) if (c.gameObject.activeInHierarchy) return c;
		return null;
	}

	/// <summary>
	/// From the lobby to the scene of one of its tiles, as the user does: the carousel is turned with its arrow until
	/// that tile is in the middle, then the tile is tapped.
	/// </summary>
	public void EnterFromLobby(string scene)
	{
		for (int turn = 0; SelectedTile() != scene; turn++)
		{
			Assert.True(turn < 10, "no lobby tile for " + scene);
			Click("LobbyItemListView.OnClickRightArrow");
			Wait(1);
		}
		Click("LobbyItem.OnClickEnter");
	}

	static string SelectedTile()
	{
		foreach (LobbyItem item in UnityEngine.Object.FindObjectsOfType<LobbyItem>())
			if (item._spriteSel.gameObject.activeSelf) return Singleton<Storage>.Inst.Lobby.listData[item._index].strLinkedScene;
		return null;
	}

	public void Dispose()
	{
		Host.Dispose();
		if (_ownsData) try { Directory.Delete(DataPath, true); } catch (IOException) { }
	}
}
