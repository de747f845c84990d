/*
 * Keeps the banner master message on disk and downloads the banner images it lists. Images are
 * cached as files under the persistent data path and as textures in memory. A received master goes
 * through SetMaster, which queues the image files whose version changed or whose key disappeared.
 * SaveMaster then writes the master, deletes the queued files and rebuilds the key/version table,
 * so the next download fetches fresh images. BannerDownLoad picks the banners for the lobby or
 * event scene, loads each from its local file if present or from the download URL otherwise, and
 * notifies the scene once the needed images have loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

public class BannerManager : MonoSingleton<BannerManager>
{
    const string RESOURCE_DIRECTORY_NAME = "BannerResource";

    // 이미지 개별 업데이트 관련 변수
    public Dictionary<string, CurrentBannerInfo> _dicBannerItem = new Dictionary<string, CurrentBannerInfo>();
    /// <summary>
    /// In-memory textures by banner key. The table is cleared at each BannerDownLoad and filled by
    /// DownloadAndSave.
    /// </summary>
    public Dictionary<string, Texture> _dicBannerTexture = new Dictionary<string, Texture>();
    /// <summary>
    /// Image file names to delete on the next SaveMaster; SetMaster fills this list.
    /// </summary>
    public List<string> _lstDeleteBannerInfo = new List<string>();
    /// <summary>
    /// Result of the most recent DownloadAndSave. BannerDownLoadStart reads it and resets it after
    /// each where-matched banner.
    /// </summary>
    bool _bGetBannerTexture = false;

    /// <summary>
    /// Set to true only when a scene's download pass ends without a failed where-matched image.
    /// </summary>
    public bool _bSucessSetBannerItems = false;

    bool _bReceiveMaster = false;
    public Cmd_HorseRace_Master_Banner_Sig m_sig = null;
    SCENE _currentScene = SCENE.LobbyScene;

	/// <summary>
	/// Makes sure the master directory exists and sets the banner master file path before any load
	/// or save.
	/// </summary>
	public BannerManager()
	{
        Dalberen.CreatePath(MibeRel.GetMasterPath());
		Defines.MasterPath_Banner = MibeRel.GetMasterPath() + "/banner.mst";
        _currentScene = SCENE.LobbyScene;
	}

	void Awake()
	{
		// Keeps the manager and its texture cache alive across scene changes.
		DontDestroyOnLoad(this);
        _bSucessSetBannerItems = false;
        _bReceiveMaster = false;
	}

//--Load Save-----------------------------------------
	public void _DebugPrint()
	{
		_DebugPrint(m_sig);
	}

	public void _DebugPrint(Cmd_HorseRace_Master_Banner_Sig sig)
	{
		foreach(KeyValuePair<string, HorseRace_BannerInfo> pair in sig.mapBannerInfo)
		{
			for(int i = 0 ; i < pair.Value.vecWhere.Count; i++)
			{
			}
		}
	}

	// Master 파일을 로드한다.
	public void LoadMaster()
	{
		Cmd_HorseRace_Master_Banner_Sig sig = Dalberen.LoadMessageFromFile<Cmd_HorseRace_Master_Banner_Sig>(Defines.MasterPath_Banner);
		// If the file cannot be read, an empty master with version 0 replaces it and the key table
		// is emptied. The next SetMaster then finds no cached keys and queues nothing.
		if(sig != null)
		{
            MakeDictionary(sig);
			m_sig = sig;
		}
		else
        {
            _lstDeleteBannerInfo.Clear();
            _dicBannerItem.Clear();
			m_sig = new Cmd_HorseRace_Master_Banner_Sig();
			m_sig.nVersion = 0;
		}
	}

    /// <summary>
    /// Rebuilds the key-to-version table from a master. This also empties the deletion queue, so
    /// any pending deletions have to be carried out first.
    /// </summary>
    void MakeDictionary(Cmd_HorseRace_Master_Banner_Sig sig)
    {
        _lstDeleteBannerInfo.Clear();
        _dicBannerItem.Clear();

        foreach (KeyValuePair<string, HorseRace_BannerInfo> pair in sig.mapBannerInfo)
        {
            CurrentBannerInfo cInfo = new CurrentBannerInfo();
            cInfo.nVersion = pair.Value.nVersion;
            cInfo.strBannerKey = pair.Key;
            _dicBannerItem.Add(pair.Key, cInfo);
        }
    }

	// Master 파일을 세이브한다.
	public void SaveMaster()
	{
		if(m_sig != null)
		{
            Dalberen.SaveMessageToFile(m_sig, Defines.MasterPath_Banner);
            // The queue is processed before MakeDictionary runs, because MakeDictionary clears the
            // queue.
            DeleteBannerList();
            MakeDictionary(m_sig);
            _bReceiveMaster = true;
		}
		else
		{
		}
	}

//----------------------------------------------------
	public void BannerDownLoad(SCENE scene)
    {
        _currentScene = scene;
        _dicBannerTexture.Clear();
        _bSucessSetBannerItems = false;

        // Other scenes only reset the cache and the success flag; no download starts.
        if ((_currentScene == SCENE.EventScene) || (_currentScene == SCENE.LobbyScene))
            StartCoroutine(BannerDownLoadStart());
	}

    /// <summary>
    /// 메세지를 받아오면 배너정보를 업데이트 한다. 
    /// </summary>
    /// <param name="sig"></param>
    public void SetMaster(Cmd_HorseRace_Master_Banner_Sig sig)
    {
        // 초기화
        _lstDeleteBannerInfo.Clear();

        // Every cached key starts unchecked; keys that also appear in the new master are checked
        // in the next loop.
        Dictionary<string, RecieveBannerInfo> dicRecieveBanner = new Dictionary<string, RecieveBannerInfo>();

        // 기존정보를 Dictionary에 담아서 체크 리스트에 담는다.
        foreach(KeyValuePair<string, CurrentBannerInfo> pair in _dicBannerItem)
        {
            RecieveBannerInfo rInfo = new RecieveBannerInfo();
            rInfo.strBannerKey = pair.Key;
            rInfo.bCheck = false;

            dicRecieveBanner.Add(pair.Key, rInfo);
        }

        // 버전이 다른 배너는 삭제 리스트에 담는다.
        foreach (KeyValuePair<string, HorseRace_BannerInfo> pair in sig.mapBannerInfo)
        {
            HorseRace_BannerInfo Info = pair.Value;

            if (_dicBannerItem.ContainsKey(pair.Key) == true)
            {
                RecieveBannerInfo rInfo = dicRecieveBanner[pair.Key];
                if(rInfo == null)
                {
                    continue;
                }
                rInfo.bCheck = true;

                // Example: cached version 3, incoming version 4. The file the saved master caches the
                // key's image under is queued, and removed on SaveMaster so the new image is fetched.
                if(_dicBannerItem[pair.Key].nVersion != Info.nVersion)
                {
                    _lstDeleteBannerInfo.Add(m_sig.mapBannerInfo[pair.Key].strFileName);
                }
            }
        }

        // 일치하지 못한 배너 리스트에 추가
        foreach (KeyValuePair<string, RecieveBannerInfo> pair in dicRecieveBanner)
        {
            RecieveBannerInfo rInfo = pair.Value;
            if (rInfo.bCheck == false)
            {
                // These keys were cached but are missing from the new master, so their old file
                // names are queued. The names are read from the current m_sig, which is why this
                // has to run before m_sig is replaced below.
                _lstDeleteBannerInfo.Add(m_sig.mapBannerInfo[pair.Key].strFileName);
            }
        }

        dicRecieveBanner.Clear();

        // 마지막처리
        string matchPattern = "/$";
        // Makes the URL end with a slash so file names can be appended directly. An empty URL is
        // left unchanged.
        if (sig.strDownloadURL != string.Empty && !Regex.IsMatch(sig.strDownloadURL, matchPattern))
        {
            sig.strDownloadURL += "/";
        }

        // The new master exists only in memory at this point. SaveMaster writes it to disk and
        // carries out the deletions.
        m_sig = sig;
    }

    /// <summary>
    /// 해당하는 키의 텍스처를 찾는다.
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public Texture GetTexture(string strKey)
    {
        // A linear scan by key. It returns null when the key has no loaded texture, for example
        // before BannerDownLoad finishes.
        foreach (KeyValuePair<string, Texture> pair in _dicBannerTexture)
        {
            if (pair.Key.Equals(strKey))
                return pair.Value;
        }

        return null;
    }

    /// <summary>
    /// 리스트에 있는 삭제할 파일 지우기
    /// </summary>
    void DeleteBannerList()
    {
        // 리스트에 있는 삭제할 파일 지우기
        for (int i = 0; i < _lstDeleteBannerInfo.Count; i++)
        {
            // Each entry may be a file name or a URL; only the part after the last slash is used.
            string strFullName = GetLocalFullFileName(_lstDeleteBannerInfo[i]);

            if (File.Exists(strFullName))
            {
                File.Delete(strFullName);
            }
        }

        _lstDeleteBannerInfo.Clear();
    }

    //Banner Resource DownLoad
    //--------------------------------------
    public void SpecificBannerDownLoad(string strKey, string strFileName)
    {
        StartCoroutine(SpecificBannerDownLoadStart(strKey, strFileName));
    }

    /// <summary>
    /// Same path as GetBannerItems, but started from outside for a single key.
    /// </summary>
    IEnumerator SpecificBannerDownLoadStart(string strKey, string strFileName)
    {
        string strLocalFullname = GetLocalFullFileName(strFileName);
        string strImagePath = string.Empty;
        bool bFileSave = true;

        strImagePath = m_sig.strDownloadURL + strFileName;
        if (File.Exists(strLocalFullname) == true)
        {
            strImagePath = GetImageFilePath(strFileName);
            bFileSave = false;
        }

        yield return StartCoroutine(DownloadAndSave(strImagePath, strKey, bFileSave));
    }

    
    IEnumerator BannerDownLoadStart()
    {
        if (m_sig == null)
        {
            yield break;
        }

        // The scene code matched against the low half of each where entry: 1 for the lobby, 8 for
        // the event scene.
        int nWhere = 0;
        if (_currentScene == SCENE.LobbyScene)
        {
            nWhere = 1;
        }
        else if (_currentScene == SCENE.EventScene)
        {
            nWhere = 8;
        }

        foreach (KeyValuePair<string, HorseRace_BannerInfo> pair in m_sig.mapBannerInfo)
        {
            // Only banners whose language code matches the current language are loaded.
            if (Global.Inst.GetCurrentLanguageCode() == pair.Value.nLanguageCode)
            {
                // Types 2 and 3 are loaded regardless of scene or where list, and their result
                // never stops the pass.
                if (pair.Value.nType == 2 ||
                    pair.Value.nType == 3)
                {
                    yield return StartCoroutine(GetBannerItems(pair.Key, pair.Value.strFileName));
                }
                else
                {
                    for (int i = 0; i < pair.Value.vecWhere.Count; i++)
                    {
                        // where이 16비트 나뉘어져서 2개의 값이 들어온다.
                        int nValue = pair.Value.vecWhere[i];
                        // Example: the value 0x00030001 gives a low half of 1, which matches the
                        // lobby, and a high half of 3.
                        int nLow = nValue & 0xFFFF;
                        int nHigh = (nValue >> 16) & 0xFFFF;

                        if (nLow == nWhere)
                        {
                            if (Global.Inst.IsiOSReview() && nHigh == 0)
                            {
                                yield return StartCoroutine(GetBannerItems(pair.Key, pair.Value.strFileName));
                            }
                            else
                            {
                                yield return StartCoroutine(GetBannerItems(pair.Key, pair.Value.strFileName));
                            }

                            // One failed where-matched image ends the whole pass with the success
                            // flag false, and the scene is not notified.
                            if (_bGetBannerTexture)
                            {
                                _bGetBannerTexture = false;
                            }
                            else
                            {
                                _bSucessSetBannerItems = false;
                                yield break;
                            }
                        }
                    }
                }
            }
        }

        _bSucessSetBannerItems = true;
       
        if (_currentScene == SCENE.LobbyScene)
        {
            // The scene is found by type, so the notice is skipped if no such scene object exists.
            LobbyScene lobbyScene = FindObjectOfType<LobbyScene>();
            if (lobbyScene != null)
                lobbyScene.BannerDownLoadDone();
        }
        if (_currentScene == SCENE.EventScene)
        {
            EventScene eventScene = FindObjectOfType<EventScene>();
            if (null != eventScene)
                eventScene.MakeBannerList();
        }
    }

    IEnumerator GetBannerItems(string strKey, string strFilename)
    {
        string strLocalFullname = GetLocalFullFileName(strFilename);
        string strImagePath = string.Empty;
        bool bFileSave = true;

        strImagePath = m_sig.strDownloadURL + strFilename;
        // A local copy takes priority over the download URL, and passing false for bFileSave keeps
        // the copy from being rewritten.
        if (File.Exists(strLocalFullname) == true)
        {
            strImagePath = GetImageFilePath(strFilename);
            bFileSave = false;
        }
        yield return StartCoroutine(DownloadAndSave(strImagePath, strKey, bFileSave));
    }

    /// <summary>
    /// Builds a file URL pointing at the cached copy, for WWW to load. A path containing any
    /// OtherLetter character gets the two-slash prefix; any other path gets three slashes.
    /// </summary>
    string GetImageFilePath(string strImageResourceUrl)
    {
        string fileName = GetFileNameFromUrl(strImageResourceUrl);
        string strPath = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME + "/" + fileName;
                
        bool bMultibyteContain = false;
        char[] characters = strPath.ToCharArray();
        foreach (char c in characters)
        {
            //System.Globalization.UnicodeCategory.OtherLetter == 멀티바이트 유니코드 전용?
            if (System.Char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherLetter)
            {
                bMultibyteContain = true;
            }
        }

        if (bMultibyteContain == true)
        {
            // UTF-8 에서 멀티바이트 대응
            strPath = "file://" + strPath;
        }
        else
        {
            strPath = "file:///" + strPath;
        }

        return strPath;
    }

    /// <summary>
    /// On success the texture is stored under strKey, replacing one that another download of the
    /// same key (the rookie zone's and the scene's) stored first.
    /// </summary>
    IEnumerator DownloadAndSave(string strImageResourceUrl, string strKey, bool bFileSave)
    {
        /// Create WWW object.
        WWW file = new WWW(strImageResourceUrl);

        /// Wait until loading is done.
        yield return file;

        // Both an error and an empty body count as failure. On failure, any texture already stored
        // under the key stays in place.
        if (string.IsNullOrEmpty(file.error) && file.bytes.Length > 0)
        {
            MonoSingleton<BannerManager>.Inst._dicBannerTexture[strKey] = file.texture;

            if (bFileSave)
            {
                // The cache file name is the URL's last segment, the same name
                // GetLocalFullFileName looks for on the next load.
                SaveBannerResources(file, strImageResourceUrl);
            }
            _bGetBannerTexture = true;
        }
        else
        {
            _bGetBannerTexture = false;
        }

        /// Disposing of the the WWW object will cleanup the downloaded file.
        file.Dispose();
        file = null;
    }

    void SaveBannerResources(WWW file, string strImageResourceUrl)
    {
        string fileName = GetFileNameFromUrl(strImageResourceUrl);
        string folder = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME;
        string strPath = folder + "/" + fileName;

        if (Directory.Exists(folder) == false)
            Directory.CreateDirectory(folder);

        FileStream fStream;
        if (File.Exists(strPath) == true)
        {
            // An existing file is truncated before writing, so a shorter image leaves none of the
            // old file's trailing bytes.
            fStream = new FileStream(strPath, FileMode.Truncate, FileAccess.Write);
        }
        else
        {
            fStream = new FileStream(strPath, FileMode.Create, FileAccess.Write);
        }

        BinaryWriter writer = new BinaryWriter(fStream);
        writer.Write(file.bytes);

        // Closing the BinaryWriter also closes its stream.
        writer.Close();
        fStream.Close();
        fStream = null;
    }

    bool IsCached(string strImageResourceUrl)
    {
        string fileName = GetFileNameFromUrl(strImageResourceUrl);
        string strPath = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME + "/" + fileName;
        return File.Exists(strPath);
    }

    string GetFileNameFromUrl(string strImageResourceUrl)
    {
        // When there is no slash, LastIndexOf returns -1, the index becomes 0 and the whole string
        // is returned. Example: a/b/ev.png gives ev.png.
        int index = strImageResourceUrl.LastIndexOf('/') + 1;
        string fileName = strImageResourceUrl.Substring(index);
        return fileName;
    }

    /// <summary>
    /// Maps a file name or URL to its cache path under BannerResource. The existence checks, the
    /// saves' names and the deletions all go through the last URL segment, so they agree on file
    /// names.
    /// </summary>
    string GetLocalFullFileName(string strImageResourceUrl)
    {
        string fileName = GetFileNameFromUrl(strImageResourceUrl);
        string strPath = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME + "/" + fileName;
        return strPath;
    }
}
