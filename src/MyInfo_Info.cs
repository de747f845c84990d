/*
 * Shows the player's world name, level and profile photo. On enable it subscribes to world updates
 * when logged in. It also registers a photo-download handler with PlayerPhotoManager and asks
 * DerbyHSP to load the profile, and the handler later sets the photo texture. The level label is
 * written once per enable.
 */
using UnityEngine;

public class MyInfo_Info : MonoBehaviour
{
    [SerializeField]
    protected UITexture _texPhoto;

    [SerializeField]
    private UILabel _labelWorld;

    [SerializeField]
    private UILabel _labelLevel;

    void OnEnable()
	{
		if(Global.Inst.IsLogined() == true)
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.World, new Global.CallFunc(UpdateWorld));
		
			UpdateWorld();
		}
		PlayerPhotoManager.Inst.AddMyPhotoHandler(OnMyPhotoDownload);
        
        Singleton<DerbyHSP>.Inst.OneBuildLoadMyProfile();

        _labelLevel.text = string.Format("{0}", Singleton<GlobalData>.Inst.GetMyLevel());
    }

	void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.World, new Global.CallFunc(UpdateWorld));
        
			// The photo handler is removed only when both Global and PlayerPhotoManager still
			// exist.
			if (PlayerPhotoManager.GetInstance() != null)
			{
				PlayerPhotoManager.Inst.RemoveMyPhotoHandler(OnMyPhotoDownload);
			}
		}
	}

    public void UpdateWorld()
	{
		_labelWorld.text = Singleton<GlobalData>.Inst.GetMyWorld();
	}

    private void OnMyPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		// Callbacks without a full-size photo are ignored.
		if (texPhoto == null)
		{
			return;
		}

        // Only a callback for the player's own member number that includes a thumbnail updates the
        // texture. A photo judged to be a guest photo is swapped for the default guest texture.
        if (texThumbnail != null && llMemberNo == Global.Inst._llMemberNo)
        {
            bool bGuest = PlayerPhotoManager.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType(), 3);
            if (bGuest)
            {
                _texPhoto.mainTexture = PlayerPhotoManager.Inst.GetDefaultGuestTexture();
            }
            else
            {
                _texPhoto.mainTexture = texPhoto;
            }
        }
	}
}
