/*
 * Drives main-scene changes and the loading of additive scenes. A main-scene change waits for
 * RaceInfo.IsLoading to clear and unloads every additive scene marked LOADED. It then shows a
 * loading indicator, loads the target asynchronously and unloads unused resources. Additive scenes
 * are tracked in SceneData by their ADDITIVE_SCENE value and move from NOLOAD to LOADING to LOADED
 * and back; after each load the caller's GameObject gets a message one frame later. The racecourse
 * scenes in arrAssetBundleAdditiveScene also map to asset bundle names, which are unloaded with
 * the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GlobalSceneControl : MonoBehaviour
{
	public SCENE m_CurScene { get; protected set; }
	public SCENE m_PreScene { get; protected set; }
	/// <summary>
	/// Indexed by casting an ADDITIVE_SCENE to int and sized to 21 in Awake, so every additive
	/// value used here must convert to a number from 0 to 20.
	/// </summary>
	public Data[] SceneData { get; protected set; }
	/// <summary>
	/// Holds the target scene from the moment GoToScene is called and is set back to NONE when
	/// ProcessLoading or the reload coroutine finishes.
	/// </summary>
	public SCENE SceneChange { get; protected set; }

	private GameObject dontDestroyObj;
	private Transform dontDestroyTr;
	private List<Transform> listDontDestroyTr = new List<Transform>();
	/// <summary>
	/// Additive scenes that come from asset bundles. Being in this array decides whether
	/// GetRaceCourseAssetBundleName returns a file name, and the array's order is the order of
	/// listAssetBundle3D.
	/// </summary>
	private ADDITIVE_SCENE[] arrAssetBundleAdditiveScene = { ADDITIVE_SCENE.GrasslandRacecourse, ADDITIVE_SCENE.WaterRacecourse, ADDITIVE_SCENE.DesertRacecourse,
															 ADDITIVE_SCENE.GrasslandRacecourseNatureV01, ADDITIVE_SCENE.GrasslandRacecourseVariationV01, ADDITIVE_SCENE.GrasslandRacecourseVariationV02, ADDITIVE_SCENE.GrasslandRacecourseVariationV03,
															 ADDITIVE_SCENE.WaterRacecourseNatureV01, ADDITIVE_SCENE.WaterRacecourseVariationV01, ADDITIVE_SCENE.WaterRacecourseVariationV02, ADDITIVE_SCENE.WaterRacecourseVariationV03
														   };
	private List<ASSETBUNDLE_DATA> listAssetBundle3D = new List<ASSETBUNDLE_DATA>();

	public int m_nLoadCount;
	public int m_nCurLoadNumber;
	public int m_nTotalLoadNumber;
	public float m_fCurProgress;

	//--------------------------------------------------------------------
	//	初期化
	//--------------------------------------------------------------------
	void Awake()
	{
		m_PreScene = GetScene(Application.loadedLevelName);
		m_CurScene = GetScene(Application.loadedLevelName);

		SceneData = new Data[21];
		for (int i = 0; i < SceneData.Length; i++)
		{
			// Data is a struct, so its fields are written through the array index; changing a
			// local copy would leave SceneData untouched.
			SceneData[i].LoadState = LOAD_STATE.NOLOAD;
			SceneData[i].ObjCall = null;
		}

		// When the start-up scene is itself an additive scene it is marked LOADED, so the first
		// UnloadLevel unloads it like any other additive level.
		ADDITIVE_SCENE sceneType = GetAdditiveLevelType(Application.loadedLevelName);
		if (sceneType != ADDITIVE_SCENE.NONE)
		{
			SceneData[(int)sceneType].LoadState = LOAD_STATE.LOADED;
		}

		SceneChange = SCENE.NONE;
	}

	void Start()
	{
		SetListAssetBundle3D();
	}

	/// <summary>
	/// 1つ前のシーンに戻る
	/// </summary>
	public void GoToPrevScene()
	{
		if (m_PreScene == SCENE.NONE)
		{
			m_PreScene = SCENE.LobbyScene;
		}
		GoToScene(m_PreScene);
	}

	/// <summary>
	/// 現在表示している シーンを再読み込みする
	/// </summary>
	public void GoToReloadScene()
	{
		StartCoroutine(OnGoToReloadScene());
	}
	
	private IEnumerator OnGoToReloadScene()
	{
		// Polls once per frame, so teardown starts only after IsLoading turns false.
		while (MonoSingleton<Global>.Inst.RaceInfo.IsLoading)	// アセットバンドルローディング対策
		{
			yield return null;
		}

		// 追加シーンをアンロード
		UnloadLevel();

		// BGMクリア
		MonoSingleton<Global>.Inst.Sound.ClearAudioTempBGM();

		// BG破棄
		if (MonoSingleton<Global>.Inst.RaceInfo.SimulatorData != null)
		{
			MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.Init();
		}


		// ロード画面表示
		if (m_CurScene == SCENE.RaceTrackScene)
		{
			GlobalCamera.Inst.ShowIndicator(true, new RectOffset(0, 0, 0, 0), 10f, GlobalCamera.LoadingType.RaceTrack_Exit);
		}
		else
		{
			GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
		}

		// m_CurScene becomes NONE rather than the reload target, so a later GoToScene to any scene
		// other than NONE passes the m_CurScene != scene test in OnGoToScene.
		m_PreScene = m_CurScene;
		m_CurScene = SCENE.NONE;
		MonoSingleton<Global>.Inst.InitDelegate();
		MonoSingleton<Global>.Inst.ReleaseInactiveDrawCall();

		AsyncOperation asyncScene = Application.LoadLevelAsync(GetSceneName(SCENE.ReloadLobbyScene));
		yield return asyncScene;

		MonoSingleton<Global>.Inst.UnloadResources();

		yield return null;

		// ロード画面非表示
		GlobalCamera.Inst.HideIndicator();

		SceneChange = SCENE.NONE;
	}

	/// <summary>
	/// メインのシーンを移動する
	/// </summary>
	public void GoToScene(string strSceneName)
	{
		SCENE scene = GetScene(strSceneName);
		GoToScene(scene);
	}

	public void GoToScene(SCENE scene)
	{
		// SceneChange is set and the banner download begins at once, before the coroutine has
		// waited or checked anything, even when the target is already the current scene.
		SceneChange = scene;
		StartCoroutine(OnGoToScene(scene));

		MonoSingleton<BannerManager>.Inst.BannerDownLoad(scene);
	}

	private IEnumerator OnGoToScene(SCENE scene)
	{
		while (MonoSingleton<Global>.Inst.RaceInfo.IsLoading)	// アセットバンドルローディング対策
		{
			yield return null;
		}

		// Asking for the scene that is already showing does nothing; GoToReloadScene is the path
		// that reloads it.
		if (m_CurScene != scene)
		{
			// BG破棄
			if (MonoSingleton<Global>.Inst.RaceInfo.SimulatorData != null)
			{
				MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.Init();
			}

			UnloadLevel();

			// レベルがロード出来るかを確認する
			if (Application.CanStreamedLevelBeLoaded(GetSceneName(scene)))
			{
				StartCoroutine(ProcessLoading(scene));
			}
		}
	}

	private IEnumerator ProcessLoading(SCENE scene)
	{
		// ロード画面表示
		if (m_CurScene == SCENE.RaceTrackScene && scene == SCENE.LobbyScene)
		{
			GlobalCamera.Inst.ShowIndicator(true, new RectOffset(0, 0, 0, 0), 10f, GlobalCamera.LoadingType.RaceTrack_Exit);
		}
		else
		{
			GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
		}

		// m_PreScene must take m_CurScene before it is overwritten, or GoToPrevScene would go back
		// to the target itself.
		m_PreScene = m_CurScene;
		m_CurScene = scene;

		// BGMクリア
		MonoSingleton<Global>.Inst.Sound.ClearAudioTempBGM();

		MonoSingleton<Global>.Inst.InitDelegate();
		MonoSingleton<Global>.Inst.ReleaseInactiveDrawCall();

		AsyncOperation asyncScene = SceneManager.LoadSceneAsync(GetSceneName(scene));

		while (!asyncScene.isDone)
		{
			yield return null;
		}

		MonoSingleton<Global>.Inst.UnloadResources();

		// After the load, RaceTrackScene swaps to the race-change indicator and the two collection
		// scenes leave the indicator up for their own scene to remove. Every other scene hides it
		// after one frame.
		if (m_CurScene == SCENE.RaceTrackScene)
		{
			GlobalCamera.Inst.ShowIndicator(true, new RectOffset(0, 0, 0, 0), 30f, GlobalCamera.LoadingType.RaceTrack_Change);
		}
		else if (m_CurScene == SCENE.HorseCollectionScene || m_CurScene == SCENE.CarrotFarmScene)
		{
			// ウマ図鑑から飛んできた場合は、少しでもかっこよくみせるためにCamera Animationをとってローディングを抜ける.
			// なのでここでは何もしない
		}
		else
		{
			yield return null;
			// ロード画面非表示
			GlobalCamera.Inst.HideIndicator();
		}

		SceneChange = SCENE.NONE;
	}

	private void UnloadLevel()
	{
		// Unloads each additive scene in the LOADED state, and UnloadAdditiveLevel sets it back to
		// NOLOAD; scenes still LOADING are left alone.
		for (int i = 0; i < SceneData.Length; i++)
		{
			if (SceneData[i].LoadState == LOAD_STATE.LOADED)
			{
				UnloadAdditiveLevel((ADDITIVE_SCENE)i);
				SceneData[i].Scenes = null;
			}
		}
	}

	/// <summary>
	/// 追加シーンをロードする
	/// </summary>
	public bool LoadLevelAdditiveAsync(ADDITIVE_SCENE eScene, bool bToMain, GameObject objCall, string strFunction, object argValue, bool bActive, int curLoadNum = 0, int totalLoadNum = 0)
	{
		// Returns false only while the scene is LOADING, and that load keeps its callback. A
		// LOADED scene gets the new callback, its stored objects are set to bActive and the
		// message is sent again next frame. Otherwise the load coroutine starts and true is
		// returned before the load finishes.
		if (SceneData[(int)eScene].LoadState == LOAD_STATE.LOADING)
		{
			return false;
		}
		else if (SceneData[(int)eScene].LoadState == LOAD_STATE.LOADED)
		{
			SceneData[(int)eScene].ObjCall = objCall;
			SceneData[(int)eScene].Function = strFunction;
			SceneData[(int)eScene].Value = argValue;

			if (SceneData[(int)eScene].Scenes != null)
			{
				foreach (AdditiveObject obj in SceneData[(int)eScene].Scenes)
				{
					if (obj.additiveScene == eScene)
					{
						obj.gameObject.SetActive(bActive);
					}
				}
			}
			StartCoroutine(LoadedSendMessage(eScene));
			return true;
		}

		StartCoroutine(CoroutineLoadLevelAdditiveAsync(eScene, bToMain, objCall, strFunction, argValue, bActive, curLoadNum, totalLoadNum));
		return true;
	}

	private IEnumerator LoadedSendMessage(ADDITIVE_SCENE eScene)
	{
		// The message goes out one frame after the state is seen as LOADED. A null Value is sent
		// as string.Empty, so the receiver always gets an argument.
		if (SceneData[(int)eScene].LoadState == LOAD_STATE.LOADED)
		{
			yield return null;

			if (SceneData[(int)eScene].ObjCall != null)
			{
				if (SceneData[(int)eScene].Value == null)
				{
					SceneData[(int)eScene].ObjCall.SendMessage(SceneData[(int)eScene].Function, string.Empty);
				}
				else
				{
					SceneData[(int)eScene].ObjCall.SendMessage(SceneData[(int)eScene].Function, SceneData[(int)eScene].Value);
				}
			}
		}
	}

	/// <summary>
	/// 追加シーンをアンロードする(シーンがロード中の場合は、ロードが終わってからアンロードを行う)
	/// </summary>
	public void UnloadAdditiveLevel(ADDITIVE_SCENE eScene)
	{
		// Unloads at once without waiting for a scene that is LOADING; OnUnloadAdditiveLevel does
		// that wait. For scenes outside arrAssetBundleAdditiveScene, the bundle name passed to
		// AssetBundleManager is string.Empty.
		if (SceneData[(int)eScene].LoadState == LOAD_STATE.NOLOAD)
		{
			return;
		}

		SceneManager.UnloadScene(GetAdditiveLevelName(eScene));
		SceneData[(int)eScene].Scenes = null;

		LightmapSettings.lightmaps = new LightmapData[] { };

		MonoSingleton<Global>.Inst.UnloadResources();
		AssetBundleManager.UnloadAssetBundle(GetRaceCourseAssetBundleName(eScene), true);

		SceneData[(int)eScene].LoadState = LOAD_STATE.NOLOAD;
	}

	public void UnloadAdditiveLevelAsync(ADDITIVE_SCENE eScene)
	{
		if (eScene == ADDITIVE_SCENE.GrasslandRacecourse || eScene == ADDITIVE_SCENE.WaterRacecourse || eScene == ADDITIVE_SCENE.DesertRacecourse)
		{
			LightmapSettings.lightmaps = new LightmapData[] { };
		}
		StartCoroutine(OnUnloadAdditiveLevel(eScene));
	}

	private IEnumerator OnUnloadAdditiveLevel(ADDITIVE_SCENE eScene)
	{
		while (SceneData[(int)eScene].LoadState == LOAD_STATE.LOADING)
		{
			yield return null;
		}
		MonoSingleton<Global>.Inst.UnloadResources();
		UnloadAdditiveLevel(eScene);	// ロード中ならロードが終わるまで待って破棄
	}

	public void AutoFullLoadingHide()
	{
		StartCoroutine(OnAutoFullLoadingHide());
	}

	private IEnumerator OnAutoFullLoadingHide()
	{
		bool bLoading = true;
		while (bLoading)
		{
			bLoading = false;
			for (int i = 0; i < SceneData.Length; i++)
			{
				if (SceneData[i].LoadState == LOAD_STATE.LOADING)
				{
					bLoading = true;
					break;
				}
			}
			yield return null;
		}
	}

	public void ActiveAdditiveLevel(ADDITIVE_SCENE eScene, bool bActive)
	{
		AdditiveObject[] objects = Resources.FindObjectsOfTypeAll<AdditiveObject>();
		if (SceneData[(int)eScene].Scenes != null)
		{
			foreach (AdditiveObject ao in SceneData[(int)eScene].Scenes)
			{
				if (ao != null)
				{
					ao.gameObject.SetActive(bActive);
				}
			}
		}
	}

    //--------------------------------------------------------------------
    //	追加のシーンをロード
    //--------------------------------------------------------------------
    private IEnumerator CoroutineLoadLevelAdditiveAsync(ADDITIVE_SCENE eScene, bool bToMain, GameObject objCall, string strFunction, object argValue, bool bActive, int curLoadNum = 0, int totalLoadNum = 0)
    {
		// The callback data and the LOADING state are stored before the first yield, so a second
		// request in the same frame sees LOADING and gets false.
		m_nCurLoadNumber = curLoadNum;
		m_nTotalLoadNumber = totalLoadNum;
		SceneData[(int)eScene].ObjCall = objCall;
		SceneData[(int)eScene].Function = strFunction;
		SceneData[(int)eScene].Value = argValue;
		SceneData[(int)eScene].LoadState = LOAD_STATE.LOADING;

		// Additiveの非同期読み込みとメインスレッドと行うと、ロード処理が終わった瞬間フリーズした状態になっていたが
		// Backgroundに行ったら度無くなった？
		// 原因はメインスレッドとBG処理が競合したためっぽい
		Application.backgroundLoadingPriority = ThreadPriority.Low;

		AsyncOperation asyncOperation = null;
		asyncOperation = SceneManager.LoadSceneAsync(GetAdditiveLevelName(eScene), LoadSceneMode.Additive);
		while (!asyncOperation.isDone)
		{
			yield return null;
		}

		if (bToMain)
		{
			SceneManager.SetActiveScene(SceneManager.GetSceneByName(GetAdditiveLevelName(eScene)));
		}

		// 戻し
        Application.backgroundLoadingPriority = ThreadPriority.Normal;

		// ガベージコレクトに伴うフリーズ もしかしたらなくなったかも
		System.GC.Collect();

		// 取得
		SceneData[(int)eScene].Scenes = new List<AdditiveObject>();
		// FindObjectsOfTypeAll also returns inactive objects, so objects hidden by an earlier pass
		// are still found. Only those whose additiveScene equals eScene are kept and set to
		// bActive.
		AdditiveObject[] objects = Resources.FindObjectsOfTypeAll<AdditiveObject>();
		foreach (AdditiveObject obj in objects)
		{
			if (obj.additiveScene == eScene)
			{
				SceneData[(int)eScene].Scenes.Add(obj);
				obj.gameObject.SetActive(bActive);
			}
		}

		SceneData[(int)eScene].LoadState = LOAD_STATE.LOADED;
		StartCoroutine(LoadedSendMessage(eScene));
    }

	//--------------------------------------------------------------------
	//	enum変換
	//--------------------------------------------------------------------
	private SCENE GetScene(string strSceneName)
	{
		// Enum.Parse is case-sensitive here and throws for unknown names, and any failure yields
		// NONE, so "lobbyscene" maps to NONE rather than LobbyScene.
		try
		{
			return (SCENE)System.Enum.Parse(typeof(SCENE), strSceneName);
		}
		catch
		{
			return SCENE.NONE;
		}
	}
	private string GetSceneName(SCENE scene)
	{
		return scene.ToString();
	}

	private ADDITIVE_SCENE GetAdditiveLevelType(string strName)
	{
		try
		{
			return (ADDITIVE_SCENE)System.Enum.Parse(typeof(ADDITIVE_SCENE), strName);
		}
		catch
		{
			return ADDITIVE_SCENE.NONE;
		}
	}
	private string GetAdditiveLevelName(ADDITIVE_SCENE eScene)
	{
		return eScene.ToString();
	}
	private bool IsAssetBundleScene(ADDITIVE_SCENE eScene)
	{
		for (int i = 0; i < arrAssetBundleAdditiveScene.Length; i++)
		{
			if (arrAssetBundleAdditiveScene[i] == eScene)
			{
				return true;
			}
		}
		return false;
	}
	private string GetRaceCourseAssetBundleName(ADDITIVE_SCENE eScene)
	{
		// Example: WaterRacecourse gives "WaterRacecoursescene.unity3d", which is lowercased to
		// "waterracecoursescene.unity3d"; scenes not in the array give string.Empty.
		if (!IsAssetBundleScene(eScene)) { return string.Empty; }

		for (int i = 0; i < arrAssetBundleAdditiveScene.Length; i++)
		{
			if (arrAssetBundleAdditiveScene[i] == eScene)
			{
				string strFileName = string.Format("{0}scene.unity3d", arrAssetBundleAdditiveScene[i].ToString());
				return strFileName.ToLower();
			}
		}
		return string.Empty;
	}
	private string GetRaceCourseAssetBundleSceneName(ADDITIVE_SCENE eScene)
	{
		if (!IsAssetBundleScene(eScene)) { return string.Empty; }
		return GetAdditiveLevelName(eScene);
	}

	public List<ASSETBUNDLE_DATA> GetListAssetBundle3D()
	{
		return listAssetBundle3D;
	}

	public void SetListAssetBundle3D()
	{
		// Rebuilt from scratch on each call, with one entry per arrAssetBundleAdditiveScene
		// element in the same order; Start calls it once.
		listAssetBundle3D.Clear();
		
		ASSETBUNDLE_DATA data;
		data = new ASSETBUNDLE_DATA();

		for (int i = 0; i < arrAssetBundleAdditiveScene.Length; i++)
		{
			data.strAssetBundleName = GetRaceCourseAssetBundleName(arrAssetBundleAdditiveScene[i]);
			data.strAssetBundleSceneName = arrAssetBundleAdditiveScene[i].ToString();
			listAssetBundle3D.Add(data);
		}
	}


	//--------------------------------------------------------------------
	//	ヘルパークラス
	//--------------------------------------------------------------------
	public struct Data
	{
		/// <summary>
		/// One entry per additive scene: its load state, the GameObject, method name and argument
		/// for the message sent after loading, and the AdditiveObjects found in that scene.
		/// </summary>
		public LOAD_STATE LoadState;
		public GameObject ObjCall;
		public string Function;
		public object Value;
		public List<AdditiveObject> Scenes;
	}
}
