/*
 * Dresses a jockey model. SetData stores the child object names for each part from bone data and
 * records the renderers that are enabled at that moment for RendererShow. SetParts picks face,
 * helmet and top materials from the Storage parts data and the jockey info, then finds named
 * children under the given model and applies those materials. SetData must run first, because the
 * part names are unset until then.
 */
using System.Collections.Generic;
using UnityEngine;
using XDR;

public class JockeyModel : MonoBehaviour {
	/// <summary>
	/// The order matches the bone data that SetData reads, indices 0 to 5; MAX equals the number of
	/// parts.
	/// </summary>
	public enum PARTS_TYPE
	{
		Face,
		Helmat,		
		Goggles,
		Whip,
		Top,
		Pants,		
		MAX,
	}

    public string face_M;
    public string face_W;
    public string helmet;
    public string goggles;
    public string whip;
    public string top;
    public string pants;

    private Transform trFaceM;
    private Transform trFaceW;
    private Transform trHelmet;
    private Transform trGoggles;
    private Transform trWhip;
    private Transform trTop;
    private Transform trPants;
    private Animator animator;
    /// <summary>
    /// Holds only the renderers enabled when SetData ran, so renderers that started disabled are
    /// never turned on by RendererShow.
    /// </summary>
    private List<Renderer> enableRenderers = new List<Renderer>();

    public Transform Transform { get; private set; }
    public Animator Animator
    {
        get
        {
            // Looks up the first Animator among the children on first use and caches it.
            if (animator == null)
            {
                animator = GetComponentInChildren<Animator>();
            }
            return animator;
        }
    }

    void Awake()
    {
        Transform = this.transform;
    }

    public void SetData(XmlBone.Data[] data)
    {
        // The face entry carries two names: the first is used for the M face and the second for
        // the W face.
        face_M = data[0].name[0];
        face_W = data[0].name[1];
        helmet = data[1].name[0];
        goggles = data[2].name[0];
        whip = data[3].name[0];
        top = data[4].name[0];
        pants = data[5].name[0];

        Renderer[] renderers = GetComponentsInChildren<Renderer>();

        foreach (var foo in renderers)
        {
            if (foo.enabled)
                enableRenderers.Add(foo);
        }
    }

    public void RendererShow(bool bShow)
    {
        for (int i = 0; i < enableRenderers.Count; i++)
        {
            enableRenderers[i].enabled = bShow;
        }
    }

    public void SetParts(HorseRace_SIM_JockeyInfo info, GameObject model, int index)
    {
        Transform trModel = model.transform;
        XmlParts.Data pData = new XmlParts.Data();

        // 얼굴
        pData = Singleton<Storage>.Inst.Parts.GetPartsData(PARTS_TYPE.Face, COLOR_CODE.Yellow, info.cSex == 'M' ? 0 : 1);
        // Face data is requested with variant 0 for sex 'M' and 1 otherwise. The returned option
        // then decides which face child is shown.
        SetParts(trModel, PARTS_TYPE.Face, pData.option, pData.path, index);


        // 헬멧
        pData = Singleton<Storage>.Inst.Parts.GetPartsData(PARTS_TYPE.Helmat, GetHelmatColor(index), index / 10);
        // Helmet colour comes from index % 10 and the variant from index / 10; for example, index
        // 13 gives Black with variant 1.
        SetParts(trModel, PARTS_TYPE.Helmat, pData.option, pData.path, index);

        // 상의
        SetParts(trModel, PARTS_TYPE.Top, 0, info.strDressCode, index);
    }

	/// <summary>
	/// Only Whip is handled; every other part type does nothing. The whip child is found by name
	/// under trModel.
	/// </summary>
	public void ShowParts( Transform trModel, PARTS_TYPE eParts, bool bShow )
	{
		if( eParts == PARTS_TYPE.Whip )
		{
			trModel.transform.Find( whip ).gameObject.SetActive( bShow);
		}
	}

    /// <summary>
    /// Maps the last digit 0 to 9 onto ten colours. A negative index gives a negative remainder,
    /// matches no branch and stays White.
    /// </summary>
    COLOR_CODE GetHelmatColor(int index)
    {


        COLOR_CODE color = COLOR_CODE.White;

        if (index % 10 == 0)
        {
            color = COLOR_CODE.White;
        }
        else if (index % 10 == 1)
        {
            color = COLOR_CODE.Yellow;
        }
        else if (index % 10 == 2)
        {
            color = COLOR_CODE.Red;
        }
        else if (index % 10 == 3)
        {
            color = COLOR_CODE.Black;
        }
        else if (index % 10 == 4)
        {
            color = COLOR_CODE.Blue;
        }
        else if (index % 10 == 5)
        {
            color = COLOR_CODE.Green;
        }
        else if (index % 10 == 6)
        {
            color = COLOR_CODE.Brown;
        }
        else if (index % 10 == 7)
        {
            color = COLOR_CODE.Pink;
        }
        else if (index % 10 == 8)
        {
            color = COLOR_CODE.Purple;
        }
        else if (index % 10 == 9)
        {
            color = COLOR_CODE.SkyBlue;
        }

        return color;
    }




    /// <summary>
    /// A null path does nothing. Only Face, Helmat and Top change anything here.
    /// </summary>
    void SetParts(Transform trModel, PARTS_TYPE eParts, int nOption, string strPath, int index)
    {
        if (strPath == null)
            return;

        if (eParts == PARTS_TYPE.Face)
        {
            if (nOption == 0)
            {
                trModel.transform.Find(face_M).gameObject.SetActive(true);
                trModel.transform.Find(face_W).gameObject.SetActive(false);

                SetMaterial(trModel.transform.Find(face_M), strPath);
            }
            else
            {
                trModel.transform.Find(face_M).gameObject.SetActive(false);
                trModel.transform.Find(face_W).gameObject.SetActive(true);

                SetMaterial(trModel.transform.Find(face_W), strPath);
            }
        }

        else if (eParts == PARTS_TYPE.Helmat)
        {
            SetMaterial(trModel.transform.Find(helmet), strPath);  
        }

        else if (eParts == PARTS_TYPE.Top)
        {
            SetMaterial(trModel.transform.Find(top), strPath);  
        }
    }

    private void SetMaterial(Transform trObj, string strPath)
    {
        if (trObj == null)
            return;

        Renderer renderCtrl = trObj.GetComponent<Renderer>();

        // The path is relative to a Resources folder. If no material is found, the renderer keeps
        // its current material.
        Material material = Resources.Load("Character/Materials/" + strPath) as Material;

        if (material == null)
            return;

        renderCtrl.material = material;
    }
}
