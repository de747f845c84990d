/*
 * Caches player profile photos and thumbnails on the device and hands them to subscribers as
 * textures. A request for a member already in _listCachedPlayerNo reads the two PNG files from
 * persistentDataPath. Any other member is requested through HSPProfile.LoadProfiles. Profiles
 * passed to UpdateProfile have their two image URLs compared with the saved URL text file: disk
 * copies are reused when both match, and the images are downloaded and saved when either differs.
 * Each successful load invokes OnMyPhotoDownload for the own member number and then the per-member
 * handler in _dicPlayerPhotoDownload.
 */
#define CAssert
using static HSPCore;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class PlayerPhotoManager : MonoSingleton<PlayerPhotoManager>
{
    /// <summary>
    /// Receives the member number with the full-size photo and the thumbnail texture. Both load
    /// paths in this class stop before notifying if either image fails, so both textures are set
    /// when it fires.
    /// </summary>
    public delegate void delegatePhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail);
    /// <summary>
    /// Fires only for the member number in Global.Inst._llMemberNo. It stays null while nobody has
    /// subscribed, so each call site checks it before invoking.
    /// </summary>
    private delegatePhotoDownload OnMyPhotoDownload;
    /// <summary>
    /// Per-member multicast handlers. AddPlayerPhotoHandler seeds each entry with an empty lambda,
    /// so an entry can be invoked without a null check, and removing handlers never deletes the
    /// key.
    /// </summary>
    private Dictionary<long, delegatePhotoDownload> _dicPlayerPhotoDownload = new Dictionary<long, delegatePhotoDownload>();

    /// <summary>
    /// Folder names under Application.persistentDataPath. Files are named by member number, so
    /// member 42 gives PlayerPhoto/Url/42.txt, PlayerPhoto/Photo/42.png and
    /// PlayerPhoto/Thumbnail/42.png.
    /// </summary>
    readonly string ROOT_DIRECTORY = "PlayerPhoto";
    readonly string URL_DIRECTORY = "Url";
    readonly string PHOTO_DIRECTORY = "Photo";
    readonly string THUMBNAIL_DIRECTORY = "Thumbnail";
    readonly string TXT_EXTENSION = ".txt";
    readonly string PNG_EXTENSION = ".png";

    /// <summary>
    /// Member numbers whose saved URLs matched or whose images were downloaded in this run.
    /// GetPlayerPhoto reads these straight from disk without requesting the profile again, and
    /// entries are never removed.
    /// </summary>
    List<long> _listCachedPlayerNo = new List<long>();

    /// <summary>
    /// Guest avatar textures loaded once in Awake and shared statically for IsGuestPhoto. A
    /// resource that fails to load leaves its field null.
    /// </summary>
    public static Texture2D texGoogleGuest;
    public static Texture2D texHSPGuest;
    public static Texture2D texFacebookGuest;
    public static Texture2D texDefaultGuest;

    // Use this for initialization
    void Awake()
    {
        // Creates the cache folders before any read or write under them; folders that already
        // exist are left as they are.
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY);
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + URL_DIRECTORY);
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + PHOTO_DIRECTORY);
        MakeDirectory(Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + THUMBNAIL_DIRECTORY);

        texGoogleGuest = Resources.Load("Avatar/Google_Guest") as Texture2D;
        texHSPGuest = Resources.Load("Avatar/HSP_Guest") as Texture2D;
        texFacebookGuest = Resources.Load("Avatar/Facebook_Guest") as Texture2D;
        texDefaultGuest = Resources.Load("Avatar/dummy_pic_guest") as Texture2D;
    }

    void MakeDirectory(string strDirectoryPath)
    {
        if (Directory.Exists(strDirectoryPath) == false)
        {
            Directory.CreateDirectory(strDirectoryPath);
        }
    }

    public void GetPlayerPhoto(long llMemberNo)
    {
        // A cached member skips the network and loads from disk; any other member is requested
        // with a fresh callback object.
        if (_listCachedPlayerNo.Contains(llMemberNo) == true)
        {
            StartCoroutine(GetImageFromDevice(llMemberNo));
        }
        else
        {
            List<long> listMemberNo = new List<long>();

            listMemberNo.Add(llMemberNo);
            DerbyHSPCallBack.CallbackPlayerProfile hspProfile = new DerbyHSPCallBack.CallbackPlayerProfile();
            HSPProfile.LoadProfiles(listMemberNo, hspProfile);
        }
    }

    public void GetPlayerPhoto(List<long> listMemberNo)
    {
        // Splits the batch: each cached member starts its own device load, and all the others go
        // into a single LoadProfiles request.
        List<long> listNoExists = new List<long>();

        foreach (long llMemberNo in listMemberNo)
        {
            if (_listCachedPlayerNo.Contains(llMemberNo) == true)
            {
                StartCoroutine(GetImageFromDevice(llMemberNo));
            }
            else
            {
                listNoExists.Add(llMemberNo);
            }
        }

        HSPProfile.LoadProfiles(listNoExists, new DerbyHSPCallBack.CallbackPlayerProfile());
    }

    public void AddPlayerPhotoHandler(long llMemberNo, delegatePhotoDownload handler)
    {
        // Seeding with a no-op delegate keeps += from starting on a missing key. It also keeps the
        // entry callable after every real handler is removed.
        if (_dicPlayerPhotoDownload.ContainsKey(llMemberNo) == false)
        {
            _dicPlayerPhotoDownload[llMemberNo] = (long MemberNo, Texture2D texPhoto, Texture2D texThumbnail) => { };
        }

        _dicPlayerPhotoDownload[llMemberNo] += handler;
    }

    public void RemovePlayerPhotoHandler(long llMemberNo, delegatePhotoDownload handler)
    {
        if (_dicPlayerPhotoDownload.ContainsKey(llMemberNo) == true)
        {
            // Unknown member numbers are ignored. Removing the last real handler leaves only the
            // no-op seed.
            _dicPlayerPhotoDownload[llMemberNo] -= handler;
        }
    }

    public void AddMyPhotoHandler(delegatePhotoDownload handler)
    {
        OnMyPhotoDownload += handler;
    }

    public void RemoveMyPhotoHandler(delegatePhotoDownload handler)
    {
        OnMyPhotoDownload -= handler;
    }

    public void UpdateProfile(List<HSPProfile> listProfile)
    {
        foreach (HSPProfile profile in listProfile)
        {
            // When both saved URLs still match, the disk copy is used and the profile is disposed
            // here. Otherwise DownloadAndSave takes the profile and disposes it on each of its
            // exit paths.
            if (CheckVersionLastest(profile))
            {
                // A URL match alone marks the member cached. If a PNG file is missing,
                // GetImageFromDevice stops without calling any handler.
                _listCachedPlayerNo.Add(profile.GetMemberNo());
                StartCoroutine(GetImageFromDevice(profile.GetMemberNo()));
                profile.Dispose();
            }
            else
            {
                StartCoroutine(DownloadAndSave(profile));
            }
        }
    }

    /// <summary>
    /// Returns true only if the URL file exists and its first two lines equal the profile's photo
    /// and thumbnail URLs. A missing file or a changed URL returns false. Lines missing from the
    /// file compare as empty strings, and lines past the second are ignored.
    /// </summary>
    bool CheckVersionLastest(HSPProfile profile)
    {
        string strPhotoUrl = string.Empty;
        string strThumbnailUrl = string.Empty;
        // 기기에 존재하는지 체크
        string strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + URL_DIRECTORY + "/" + profile.GetMemberNo().ToString() + TXT_EXTENSION;
        if (File.Exists(strFilePath) == false)
        {
            return false;
        }

        // 파일에서 정보를 읽음
        StreamReader srUrl = new StreamReader(strFilePath);
        srUrl.BaseStream.Position = 0;
        string strLine = string.Empty;
        int nReadLine = 0;
        while ((strLine = srUrl.ReadLine()) != null)
        {
            if (nReadLine == 0)
                strPhotoUrl = strLine;
            else if (nReadLine == 1)
                strThumbnailUrl = strLine;
            ++nReadLine;
        }
        srUrl.Close();

        // 정보가 다르다면 false
        if (string.Compare(profile.GetProfileImageURL(false), strPhotoUrl) != 0)
        {
            return false;
        }
        else if (string.Compare(profile.GetProfileImageURL(true), strThumbnailUrl) != 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Downloads the photo, then the thumbnail. If either request reports an error or returns zero
    /// bytes, the coroutine disposes the profile and ends without saving, caching or notifying. On
    /// success it writes the files, adds the member to the cache list, then notifies the own-member
    /// handler and the per-member handler.
    /// </summary>
    IEnumerator DownloadAndSave(HSPProfile profile)
    {
        Texture2D texPhoto = null;
        Texture2D texThumbnail = null;
        WWW webPhoto = new WWW(profile.GetProfileImageURL(false));
        yield return webPhoto;

        if (string.IsNullOrEmpty(webPhoto.error) && webPhoto.bytes.Length > 0)
        {
            texPhoto = webPhoto.texture;
        }
        else
        {
            webPhoto.Dispose();
            webPhoto = null;
            profile.Dispose();
            yield break;
        }

        WWW webThumnail = new WWW(profile.GetProfileImageURL(true));
        yield return webThumnail;

        if (string.IsNullOrEmpty(webThumnail.error) && webThumnail.bytes.Length > 0)
        {
            texThumbnail = webThumnail.texture;
        }
        else
        {
            webThumnail.Dispose();
            webThumnail = null;
            profile.Dispose();
            yield break;
        }

        // 다운 받았으면 저장
        SavePhotoData(profile, webPhoto, webThumnail);
        // The WWW objects are disposed only after SavePhotoData has read their byte arrays.
        webPhoto.Dispose();
        webPhoto = null;
        webThumnail.Dispose();
        webThumnail = null;

        // 캐싱 리스트에 추가
        _listCachedPlayerNo.Add(profile.GetMemberNo());

        // 웹에서 다운 로드 하였으므로 이벤트 발생
        if (profile.GetMemberNo() == Global.Inst._llMemberNo && OnMyPhotoDownload != null)
        {
            OnMyPhotoDownload(profile.GetMemberNo(), texPhoto, texThumbnail);
        }

        if (_dicPlayerPhotoDownload.ContainsKey(profile.GetMemberNo()) == true)
        {
            _dicPlayerPhotoDownload[profile.GetMemberNo()](profile.GetMemberNo(), texPhoto, texThumbnail);
        }

        profile.Dispose();
    }

    /// <summary>
    /// Writes the URL text file first, overwriting rather than appending, then the downloaded bytes
    /// of each image as they are. Both image branches start from an empty file: Truncate empties an
    /// existing file and Create makes a new one.
    /// </summary>
    void SavePhotoData(HSPProfile profile, WWW webPhoto, WWW webThumbnail)
    {
        string strPhotoUrl = profile.GetProfileImageURL(false);
        string strThumbnailUrl = profile.GetProfileImageURL(true);

        string strFilePath = string.Empty;
        FileStream fsStream;

        // 파일 정보 (URL) 저장
        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + URL_DIRECTORY + "/" + profile.GetMemberNo().ToString() + TXT_EXTENSION;

        StreamWriter srUrl = new StreamWriter(strFilePath, false);
        srUrl.BaseStream.Position = 0;
        srUrl.WriteLine(strPhotoUrl);
        srUrl.WriteLine(strThumbnailUrl);
        srUrl.Close();

        // 이미지 저장
        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + PHOTO_DIRECTORY + "/" + profile.GetMemberNo().ToString() + PNG_EXTENSION;
        if (File.Exists(strFilePath) == true)
        {
            fsStream = new FileStream(strFilePath, FileMode.Truncate, FileAccess.Write);
        }
        else
        {
            fsStream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
        }

        BinaryWriter bwTex = new BinaryWriter(fsStream);
        bwTex.Write(webPhoto.bytes);
        bwTex.Close();
        fsStream.Close();

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + THUMBNAIL_DIRECTORY + "/" + profile.GetMemberNo().ToString() + PNG_EXTENSION;
        if (File.Exists(strFilePath) == true)
        {
            fsStream = new FileStream(strFilePath, FileMode.Truncate, FileAccess.Write);
        }
        else
        {
            fsStream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
        }

        bwTex = new BinaryWriter(fsStream);
        bwTex.Write(webThumbnail.bytes);
        bwTex.Close();
        fsStream.Close();
    }

    /// <summary>
    /// Loads the photo, then the thumbnail, from disk. It first waits one frame at a time while
    /// another run holds _bImageLoading, because GetImage returns its result through the shared
    /// _texTemp field. The flag is cleared on every exit, and if either file can't be read no
    /// handler is called.
    /// </summary>
    IEnumerator GetImageFromDevice(long llMemberNo)
    {
        Texture2D texPhoto = null;
        Texture2D texThumbnail = null;
        string strFilePath = string.Empty;

        while (_bImageLoading)
        {
            yield return null;
        }
        _bImageLoading = true;

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + PHOTO_DIRECTORY + "/" + llMemberNo.ToString() + PNG_EXTENSION;
        yield return StartCoroutine(GetImage(strFilePath));
        if(_texTemp == null)
        {
            _bImageLoading = false;
            yield break;
        }

        // The photo is copied out of _texTemp before the second GetImage call resets it.
        texPhoto = _texTemp;

        strFilePath = Application.persistentDataPath + "/" + ROOT_DIRECTORY + "/" + THUMBNAIL_DIRECTORY + "/" + llMemberNo.ToString() + PNG_EXTENSION;
        yield return StartCoroutine(GetImage(strFilePath));
        if (_texTemp == null)
        {
            _bImageLoading = false;
            yield break;
        }

        texThumbnail = _texTemp;
        _bImageLoading = false;

        if (llMemberNo == Global.Inst._llMemberNo && OnMyPhotoDownload != null)
        {
            OnMyPhotoDownload(llMemberNo, texPhoto, texThumbnail);
        }

        if (_dicPlayerPhotoDownload.ContainsKey(llMemberNo) == true)
        {
            _dicPlayerPhotoDownload[llMemberNo](llMemberNo, texPhoto, texThumbnail);
        }
    }
    /// <summary>
    /// Result slot for GetImage; it is cleared when a load starts and assigned only when it succeeds.
    /// </summary>
    Texture2D _texTemp = null;
    /// <summary>
    /// Set while a GetImageFromDevice run owns _texTemp; other runs wait in their loop until it
    /// clears.
    /// </summary>
    bool _bImageLoading = false;
    IEnumerator GetImage(string strFilePath)
    {
        _texTemp = null;
        bool bHangul = false;
        char[] charArrPath = strFilePath.ToCharArray();
        foreach (var item in charArrPath)
        {
            if (char.GetUnicodeCategory(item) == UnicodeCategory.OtherLetter)
            {
                bHangul = true;
            }
        }

        if (bHangul == true)
        {
            strFilePath = "file://" + strFilePath;
        }
        else
        {
            strFilePath = "file:///" + strFilePath;
        }

        WWW fileImage = new WWW(strFilePath);

        yield return fileImage;

        // A failed or empty read leaves _texTemp null.
        if (string.IsNullOrEmpty(fileImage.error) && fileImage.bytes.Length > 0)
        {
            _texTemp = fileImage.texture;
        }

        fileImage.Dispose();
        fileImage = null;
    }

    /// <summary>
    /// Returns true when the texture matches the guest avatar for the login type: GUEST uses
    /// texHSPGuest, and FACEBOOK and GOOGLE use their own textures. A null texture, an unloaded
    /// reference texture or any other login type returns false.
    /// </summary>
    public bool IsGuestPhoto(Texture2D texture, HSPLoginType loginType, int nLevel = 3)
    {
        if (texture == null)
        {
            return false;
        }

        if (loginType == HSPLoginType.GUEST)
        {
            if(texHSPGuest == null)
            {
                return false;
            }

            return IsSameTexture(texture, texHSPGuest);
        }
        else if (loginType == HSPLoginType.FACEBOOK)
        {
            if (texFacebookGuest == null)
            {
                return false;
            }

            return IsSameTexture(texture, texFacebookGuest);
        }
        else if (loginType == HSPLoginType.GOOGLE)
        {
            if (texGoogleGuest == null)
            {
                return false;
            }

            return IsSameTexture(texture, texGoogleGuest);
        }

        return false;
    }

    /// <summary>
    /// Compares textures of the same size by sampling every nLevel-th pixel on both axes and
    /// requiring exact channel equality. For a 9x9 pair with nLevel 3 it checks x and y at 0, 3 and
    /// 6, which is 9 of 81 pixels. Different sizes return false at once, and nLevel must be at
    /// least 1 for the loops to advance.
    /// </summary>
    bool IsSameTexture(Texture2D tex1, Texture2D tex2, int nLevel = 3)
    {
        if (tex1 == null)
        {
            return false;
        }

        if (tex2 == null)
        {
            return false;
        }

        // 사이즈가 틀리면 같을 수 없으므로 false
        if (tex1.width != tex2.width || tex1.height != tex2.height)
        {
            return false;
        }

        for (int nHeight = 0; nHeight < tex1.height; nHeight += nLevel)
        {
            for (int nWidth = 0; nWidth < tex1.width; nWidth += nLevel)
            {
                Color color1 = tex1.GetPixel(nWidth, nHeight);
                Color color2 = tex2.GetPixel(nWidth, nHeight);

                if (color1.r != color2.r ||
                    color1.g != color2.g ||
                    color1.b != color2.b ||
                    color1.a != color2.a)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the shared default avatar, which is null if its resource failed to load.
    /// </summary>
    public Texture2D GetDefaultGuestTexture()
    {
        return texDefaultGuest;
    }
}
