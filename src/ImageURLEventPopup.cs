/*
 * Shows a single image-event popup. It is a singleton created from a prefab, filled by
 * SetEventData, and its Start loads the image either from the web or from a copy in a
 * PopupResource folder under persistentDataPath. A downloaded image is saved under its file name,
 * so later opens read it from disk. Closing stores or clears a don't-show-today date in
 * PlayerPrefs, and the event button also opens the stored URL in a web view.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Globalization;

public class ImageURLEventPopup : PopupBase
{
	public static ImageURLEventPopup Inst { get{ return s_instance; } }
	protected static ImageURLEventPopup s_instance = null;
	
	public static ImageURLEventPopup Create()
	{
		// Only one popup can exist. A second Create fails the assert and returns the existing
		// instance.
		if (null == s_instance)
		{
			s_instance = MibeRel.Instantiate_UIRoot<ImageURLEventPopup>("Prefabs/Popups/ImageURLEventPopup");
		}
		else
		{
			CAssert.Test(false);
		}
		return s_instance;
	}
	
	public static void Destroy()
	{
		if (null != s_instance)
		{
			Destroy(s_instance.gameObject);
			// s_instance is cleared both here and in OnDestroy, so a new Create works however the
			// object was destroyed.
			s_instance = null;
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// The field is only cleared if it still points at this popup.
		if (this == s_instance)
		{
			s_instance = null;
		}
	}

    private const string RESOURCE_DIRECTORY_NAME = "PopupResource";
    private const char BANNER_DELIMITER = ' ';
    private const char FIELD_DELIMITER = ',';

    [SerializeField]
    private UILabel _labelEventTitle;

    [SerializeField]
    private UITexture _textureEvent;

    [SerializeField]
    private UIToggle _toggleDontShow;

    private bool _bGetBannerTexture = false;
    private Texture _TextureBanner = null;
    private float _fBlockedTime = 0;

    private int _nEventType;
    private string _strImage;
    private string _strURL;

    private void OnApplicationPause(bool bPaused)
    {
        if (!bPaused && gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Start reads these fields, so this must be called before the popup's first frame.
    /// </summary>
    public void SetEventData(int nEventType, string strImage, string strURL)
    {
        this._nEventType = nEventType;
        this._strImage = strImage;
        this._strURL = strURL;
    }

    private void Start()
    {
        StartCoroutine(GetBannerItems());
        // The title key is built from the event type, so type 2 reads ImageURLEventType2.
        _labelEventTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue(string.Format("ImageURLEventType{0}", _nEventType));
    }

    private IEnumerator GetBannerItems()
    {
        string strImagePath = _strImage;
        bool bFileSave = true;
        // A cached file is loaded through a local file URL and not saved again. Otherwise the
        // original URL is downloaded and the result saved.
        if (this.IsCached(this._strImage))
        {
            strImagePath = GetImageFilePath(this._strImage);
            bFileSave = false;
        }

        yield return StartCoroutine(DownloadAndSave(strImagePath, bFileSave));
        // If the download failed, _TextureBanner stays null and the texture is cleared.
        this._textureEvent.mainTexture = this._TextureBanner;
    }

    string GetImageFilePath(string strImageResourceUrl)
    {
        // Only the part after the last '/' names the file, so two URLs ending in the same name
        // share one cached file.
        string strFileName = GetFileNameFromUrl(strImageResourceUrl);
        string strDirPath = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME + "/" + strFileName;
        bool bHasKorean = false;

        char[] aChars = strDirPath.ToCharArray();
        foreach (char ch in aChars)
        {
            if (char.GetUnicodeCategory(ch) == UnicodeCategory.OtherLetter)
            {
                bHasKorean = true;
            }
        }

        if (bHasKorean)
        {
            strDirPath = "file://" + strDirPath;
        }
        else
        {
            strDirPath = "file:///" + strDirPath;
        }

        return strDirPath;
    }

    private IEnumerator DownloadAndSave(string strImageResourceUrl, bool bFileSave)
    {
        WWW file = new WWW(strImageResourceUrl);
        yield return file;

        // A success needs no error and a non-empty body. On failure nothing is saved.
        if (string.IsNullOrEmpty(file.error) && 0 < file.bytes.Length)
        {
            this._TextureBanner = file.texture;

            if (bFileSave)
            {
                SaveBannerResources(file, strImageResourceUrl);
            }

            this._bGetBannerTexture = true;
        }
        else
        {
            this._bGetBannerTexture = false;
        }

        file.Dispose();
        file = null;
    }

    void SaveBannerResources(WWW file, string strImageResourceUrl)
    {
        string strFileName = GetFileNameFromUrl(strImageResourceUrl);
        string strBannerDirectoryPath = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME;
        string strFilePath = strBannerDirectoryPath + "/" + strFileName;

        if (!Directory.Exists(strBannerDirectoryPath))
        {
            Directory.CreateDirectory(strBannerDirectoryPath);
        }

        FileStream fs;
        if (File.Exists(strFilePath))
        {
            // Whether the file is truncated or created, only the new bytes remain in it.
            fs = new FileStream(strFilePath, FileMode.Truncate, FileAccess.Write);
        }
        else
        {
            fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
        }

        BinaryWriter w = new BinaryWriter(fs);

        w.Write(file.bytes);

        w.Close();
        fs.Close();

        fs = null;
    }

    bool IsCached(string strImageResourceUrl)
    {
        string strFileName = GetFileNameFromUrl(strImageResourceUrl);
        string strImageCachePath = Application.persistentDataPath + "/" + RESOURCE_DIRECTORY_NAME + "/" + strFileName;

        return File.Exists(strImageCachePath);
    }

    string GetFileNameFromUrl(string strImageResourceUrl)
    {
        // With no '/' present, LastIndexOf gives -1 and the whole string is used. For example,
        // a/b/c.png gives c.png.
        int nFileNameStartIndex = strImageResourceUrl.LastIndexOf('/') + 1;
        string strFileName = strImageResourceUrl.Substring(nFileNameStartIndex);

        return strFileName;
    }

    public void OnClickClose()
    {
        if(this._toggleDontShow.value)
        {
            // The date is stored as year, then two-digit month and day, so month 3 day 5 gives the
            // year followed by 0305.
            PlayerPrefs.SetString("SNSEventNotShowToday", string.Format("{0}{1:D2}{2:D2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day));
        }
        else
        {
            PlayerPrefs.DeleteKey("SNSEventNotShowToday");
        }
        // This calls the static Destroy, which clears s_instance.
        Destroy();
    }

    public void DontShowToday()
    {
    }

    public void OnClickEvent()
    {
        OnClickClose();
        // _strURL can still be read after Destroy, because object destruction takes effect at the
        // end of the frame.
        MonoSingleton<Global>.Inst.OpenHSPWebView(_strURL);
    }
}
