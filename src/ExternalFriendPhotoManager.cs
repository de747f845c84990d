/*
 * Caches friends' photos on the device under the persistent data path: per identifier, a text file
 * keeps the image URL last saved and a png file keeps the downloaded bytes. A request reads the
 * png from disk when the stored URL matches the friend's current URL, or else downloads and saves
 * both files. Both paths hand the texture to the handlers added with
 * AddExternalFriendPhotoHandler. A failed download or read calls no handler.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using System.Globalization;

public class ExternalFriendPhotoManager : MonoSingleton<ExternalFriendPhotoManager>
{
    /// <summary>
    /// Each added handler gets every loaded texture, whether it came from disk or the network.
    /// </summary>
    private delegatePhotoDownload OnExternalFriendPhotoDownload;

    /// <summary>
    /// Passes the texture read by GetImage back to GetImageFromDevice, keyed by the png path
    /// without its file URL prefix.
    /// </summary>
    private Dictionary<string, Texture2D> _dicTexTemp = new Dictionary<string, Texture2D>();

    private readonly string ROOT_DIRECTORY = "ExternalFriendPhoto";
    private readonly string URL_DIRECTORY = "Url";
    private readonly string PHOTO_DIRECTORY = "Photo";
    private readonly string TXT_EXTENSION = ".txt";
    private readonly string PNG_EXTENSION = ".png";

    /// <summary>
    /// Identifiers whose png is known to be current during this run. It starts empty, so each
    /// identifier's first request goes through UpdateProfile. Adds are unguarded, so an identifier
    /// can appear twice, but only Contains reads this list.
    /// </summary>
    private List<string> _listCachedExternalFriend = new List<string>();

    private void Awake()
    {
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY);
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + URL_DIRECTORY);
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + PHOTO_DIRECTORY);
    }

    private void MakeDirectory(string strDirectoryPath)
    {
        if (!Directory.Exists(strDirectoryPath))
            Directory.CreateDirectory(strDirectoryPath);
    }

    public void GetExternalFriendPhoto(string strExternalFriendIdentifier)
    {
        if (_listCachedExternalFriend.Contains(strExternalFriendIdentifier) == true)
            StartCoroutine(GetImageFromDevice(strExternalFriendIdentifier));
        else
            UpdateProfile(MonoSingleton<ExternalFriendManager>.Inst.GetExternalFriend(strExternalFriendIdentifier));
    }

    public void GetExternalFriendPhoto(List<string> listExternalFriendIdentifier)
    {
        foreach (string strIdentifier in listExternalFriendIdentifier)
            GetExternalFriendPhoto(strIdentifier);
    }

    public void AddExternalFriendPhotoHandler(delegatePhotoDownload handler)
    {
        this.OnExternalFriendPhotoDownload += handler;
    }

    public void RemoveExternalFriendPhotoHandler(delegatePhotoDownload handler)
    {
        this.OnExternalFriendPhotoDownload -= handler;
    }

    /// <summary>
    /// A matching stored URL marks the friend cached and reads the png. Otherwise the photo is
    /// fetched again, which also happens when no URL file exists yet.
    /// </summary>
    public void UpdateProfile(ExternalFriend friend)
    {
        if (CheckVersionLastest(friend) == true)
        {
            _listCachedExternalFriend.Add(friend.m_strIdentifier);
            StartCoroutine(GetImageFromDevice(friend.m_strIdentifier));
        }
        else
            StartCoroutine(DownloadAndSave(friend));
    }

    /// <summary>
    /// Only the first line of the URL file counts; later lines are read and ignored. A missing file
    /// returns false, so the caller downloads.
    /// </summary>
    private bool CheckVersionLastest(ExternalFriend friend)
    {
        string strUrl = string.Empty;
        string strFilePath = string.Empty;

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + URL_DIRECTORY + "/" + friend.m_strIdentifier + TXT_EXTENSION;
        if (File.Exists(strFilePath) == false)
            return false;

        StreamReader sr = new StreamReader(strFilePath);

        sr.BaseStream.Position = 0;

        string strReadLine = string.Empty;
        int count = 0;
        while ((strReadLine = sr.ReadLine()) != null)
        {
            if (count == 0)
                strUrl = strReadLine;
            count++;
        }

        sr.Close();

        if (string.Compare(friend.m_strImageUrl, strUrl) == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// An error or zero bytes ends the coroutine without saving, caching or calling handlers, so
    /// the next request tries again.
    /// </summary>
    private IEnumerator DownloadAndSave(ExternalFriend friend)
    {
        Texture2D texPhoto = null;
        Texture2D texThumbnail = null;

        WWW photo = new WWW(friend.m_strImageUrl);
        yield return photo;

        if (string.IsNullOrEmpty(photo.error) && photo.bytes.Length > 0)
            texPhoto = photo.texture;
        else
        {
            photo.Dispose();
            photo = null;
            yield break;
        }

        SavePhotoData(friend, photo);

        // texPhoto was taken from the request before this disposal, so it still reaches the
        // handlers.
        photo.Dispose();
        photo = null;

        _listCachedExternalFriend.Add(friend.m_strIdentifier);

        if (OnExternalFriendPhotoDownload != null)
            OnExternalFriendPhotoDownload(friend.m_strIdentifier, texPhoto);
    }

    /// <summary>
    /// The URL written here is what CheckVersionLastest compares later. The png gets the raw
    /// downloaded bytes as received, not re-encoded.
    /// </summary>
    private void SavePhotoData(ExternalFriend friend, WWW photo)
    {
        string strFilePath = string.Empty;

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + URL_DIRECTORY + "/" + friend.m_strIdentifier + TXT_EXTENSION;

        StreamWriter sw = new StreamWriter(strFilePath, false);

        sw.BaseStream.Position = 0;

        sw.WriteLine(friend.m_strImageUrl);

        sw.Close();

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + PHOTO_DIRECTORY + "/" + friend.m_strIdentifier + PNG_EXTENSION;

        FileStream fs;

        // Truncating an existing file keeps a shorter new photo from leaving trailing bytes of the
        // old one.
        if (File.Exists(strFilePath))
            fs = new FileStream(strFilePath, FileMode.Truncate, FileAccess.Write);
        else
            fs = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);

        BinaryWriter bw = new BinaryWriter(fs);
        bw.Write(photo.bytes);
        bw.Close();

        fs.Close();
    }

    private IEnumerator GetImageFromDevice(string strExternalFriendIdentifier)
    {
        Texture2D texPhoto = null;

        string strFilePath = string.Empty;

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + PHOTO_DIRECTORY + "/" + strExternalFriendIdentifier + PNG_EXTENSION;

        _dicTexTemp.Remove(strFilePath);
        yield return StartCoroutine(GetImage(strFilePath));
        // Each read is stored under its own file path and cleared before the read, so a failed
        // read leaves no texture from an earlier request in place.
        if (_dicTexTemp.TryGetValue(strFilePath, out texPhoto) == false || texPhoto == null)
            yield break;

        if (OnExternalFriendPhotoDownload != null)
            OnExternalFriendPhotoDownload(strExternalFriendIdentifier, texPhoto);
    }

    /// <summary>
    /// If any path character is in the Unicode OtherLetter category, such as Hangul, the file URL
    /// prefix gets two slashes, otherwise three. Only a read with no error and at least one byte
    /// stores a texture.
    /// </summary>
    private IEnumerator GetImage(string strFilePath)
    {
        bool bHangul = false;
        // Keeps the plain path as the key, the same key GetImageFromDevice looks up.
        string strKey = strFilePath;
        char[] charArrPath = strFilePath.ToCharArray();
        for (int i = 0; i < charArrPath.Length; i++)
        {
            if (char.GetUnicodeCategory(charArrPath[i]) == UnicodeCategory.OtherLetter)
                bHangul = true;
        }

        if (bHangul == true)
            strFilePath = "file://" + strFilePath;
        else
            strFilePath = "file:///" + strFilePath;

        WWW file = new WWW(strFilePath);
        yield return file;

        if (string.IsNullOrEmpty(file.error) && file.bytes.Length > 0)
            _dicTexTemp[strKey] = file.texture;

        file.Dispose();
        file = null;
    }

    public delegate void delegatePhotoDownload(string strExternalFriendIdentifier, Texture2D texPhoto);
}
