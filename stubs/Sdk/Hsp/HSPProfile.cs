// Part of the stand-in for the HSP platform SDK: member profiles (HSPProfile).
using System;
using System.Collections.Generic;

/// <summary>
/// A member's profile. The stand-in holds no photos, so both image URLs are empty.
/// </summary>
public class HSPProfile : IDisposable
{
	public interface HSPLoadProfilesCB
	{
		void OnProfilesLoad(List<HSPProfile> profiles, HSPResult result);
	}

	private long _memberNo;

	internal HSPProfile(long memberNo)
	{
		_memberNo = memberNo;
	}

	public long GetMemberNo()
	{
		return _memberNo;
	}

	public string GetProfileImageURL(bool thumbnail)
	{
		return string.Empty;
	}

	public void Dispose()
	{
	}

	/// <summary>
	/// Answers one profile for each member number asked for; without a login it fails (0x4001,
	/// not logged in).
	/// </summary>
	public static void LoadProfiles(List<long> memberNos, HSPLoadProfilesCB callback)
	{
		List<HSPProfile> profiles = new List<HSPProfile>();
		if (HSPCore.IsLoggedIn == false)
		{
			callback.OnProfilesLoad(profiles, new HSPResult("HSP", 0x4001, 0));
			return;
		}

		foreach (long memberNo in memberNos)
		{
			profiles.Add(new HSPProfile(memberNo));
		}
		callback.OnProfilesLoad(profiles, new HSPResult("HSP", 0, 0));
	}
}
