/*
 * Keeps an in-memory list of each member's photo and thumbnail URLs, copied from HSPProfile
 * objects. UpdateProfile refreshes an existing entry or adds a new one. It then passes the result
 * to m_OnUserProfile when the member number is Global.Inst._llMemberNo, and to m_OnPlayerProfile
 * for anyone else. Entries are never removed.
 */
using UnityEngine;
using System.Collections.Generic;
using static HSPCore;

//-------------------------------------------------------------------------------------------------
// 프로필 매니저는 기존 매니저들의 체계가 잡혀있지 않아서 임시로 만들었습니다.
public class ProfileManager : Singleton<ProfileManager>
{
    /// <summary>
    /// Optional callbacks. Either may be null, in which case updates are stored without any
    /// notification.
    /// </summary>
    public CallbackPlayerProfile m_OnUserProfile = null;
    public CallbackPlayerProfile m_OnPlayerProfile = null;
    public delegate void CallbackPlayerProfile(Profile profile);
    //---------------------------------------------------------------------------------------------
    // 멤버 변수
    List<Profile> m_listProfile = new List<Profile>();
    //---------------------------------------------------------------------------------------------
    public class Profile
    {
        public long m_llMemberNo;
        public string m_strPhotoURL;
        public string m_strThumbnailURL;
    }
    //---------------------------------------------------------------------------------------------
    public ProfileManager() { }
    //---------------------------------------------------------------------------------------------
    public Profile GetProfile(long llMemberNo)
    {
        // Linear search of a list holding at most one entry per member number, since AddProfile
        // refuses duplicates. Returns null for an unknown member.
        return m_listProfile.Find(p => p.m_llMemberNo == llMemberNo);
    }
    //---------------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------------
    public void UpdateProfile(HSPProfile profile)
    {
        // 검색
        Profile findProfile = m_listProfile.Find(p => p.m_llMemberNo == profile.GetMemberNo());

        Profile updatedProfile;
        // 업데이트
        if(findProfile != null)
        {
            updatedProfile = UpdateProfile(profile, findProfile);
        }
        else    // 신규 등록
        {
            updatedProfile = AddProfile(profile);
        }

        // The private helpers return null only from their member-number or duplicate checks, and
        // then no callback fires.
        if(updatedProfile == null)
        {
            Debug.LogError("[UpdateProfile] updatedProfile is null");
            return;
        }

        if(profile.GetMemberNo() == Global.Inst._llMemberNo)
        {
            if(m_OnUserProfile != null)
            {
                m_OnUserProfile(updatedProfile);
            }
        }
        else
        {
            if(m_OnPlayerProfile != null)
            {
                m_OnPlayerProfile(updatedProfile);
            }
        }
    }
    //---------------------------------------------------------------------------------------------
    public void UpdateProfile(List<HSPProfile> listProfile)
    {
        foreach(HSPProfile profile in listProfile)
        {
            UpdateProfile(profile);
        }
    }
    //---------------------------------------------------------------------------------------------
    Profile UpdateProfile(HSPProfile source, Profile dest)
    {
        if(source.GetMemberNo() != dest.m_llMemberNo)
        {
            Debug.LogWarning("[UpdateProfile] source.GetMemberNo != dest.m_llMemberNo");
            return null;
        }

        // Overwrites both URLs in place, so anyone holding this Profile sees the new values. A
        // member-number mismatch returns null before any change.
        dest.m_strPhotoURL = source.GetProfileImageURL(false);
        dest.m_strThumbnailURL = source.GetProfileImageURL(true);

        return dest;
    }
    //---------------------------------------------------------------------------------------------
    Profile AddProfile(HSPProfile profile)
    {
        // A member already in the list is logged and yields null instead of a second entry.
        Profile findProfile = m_listProfile.Find(p => p.m_llMemberNo == profile.GetMemberNo());

        // 추가하려는 유저가 이미 있으면 null 반환
        if(findProfile != null)
        {
            Debug.LogWarning("[AddProfile] profile exists already");
            return null;
        }

        Profile newProfile = new Profile();

        newProfile.m_llMemberNo = profile.GetMemberNo();
        newProfile.m_strPhotoURL = profile.GetProfileImageURL(false);
        newProfile.m_strThumbnailURL = profile.GetProfileImageURL(true);
        m_listProfile.Add(newProfile);

        return newProfile;
    }
}
