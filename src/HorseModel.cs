/*
 * Dresses a horse and jockey model by turning child part objects on or off and assigning their
 * materials. SetData stores the part object names from XmlBone data, finds the matching child
 * transforms, and records which renderers are enabled at that moment; Awake must already have
 * cached Transform. SetParts maps the horse and jockey race data to one material per part, taken
 * from the simulator prefab data or, for the top, loaded from Resources by dress code. Every
 * branch ends in a shared routine that either shows and paints a part or hides it. RendererShow
 * toggles the recorded renderers together.
 */
using System.Collections.Generic;
using UnityEngine;
using XDR;


public class HorseModel : MonoBehaviour
{
    /// <summary>
    /// Part categories, in the same order as the entries SetData reads; MAX is a count, not a part.
    /// </summary>
    public enum PARTS_TYPE
    {
        Body,
        Bandages,
        Belt,
        Fiber,
        Halter,
        Mask,
        Number,
        Saddle,
        Face,
        Helmat,
        Goggles,
        Whip,
        Top,
        Pants,

        MAX
    }
    public string body;
    public string bandages;
    public string belt;
    public string fiber;
    public string halter;
    public string mask_01;
    public string mask_02;
    public string number;
    public string saddle;
    public string faceM;
    public string faceW;
    public string helmet;
    public string goggles;
    public string whip;
	public string top;
	public string pants;

    public Transform Transform { get; private set; }

    [HideInInspector] Transform trBody;
    Transform trBandages;
    Transform trBelt;
    Transform trFiber;
    Transform trHalter;
    Transform trMask_01;
    Transform trMask_02;
    Transform trNumber;
    Transform trSaddle;
    Transform trFaceM;
    Transform trFaceW;
    Transform trHelmet;
    Transform trGoggles;
    Transform trWhip;
    Transform trTop;
    Transform trPants;
    
    Animator animator;
    /// <summary>
    /// Looks up the first Animator on this object or its children on first use and caches it; a
    /// destroyed Animator compares equal to null, so it is looked up again.
    /// </summary>
    public Animator Animator
    {
        get
        {
            if (animator == null)
            {
                animator = GetComponentInChildren<Animator>();
            }
            return animator;
        }
    }

    /// <summary>
    /// RendererShow touches only these, so parts whose renderer was disabled when SetData ran stay
    /// disabled.
    /// </summary>
    List<Renderer> enableRenderers = new List<Renderer>();

    void Awake()
    {
        Transform = transform;
    }

    public void SetData(XmlBone.Data[] data)
    {
        // data needs at least 14 entries indexed like PARTS_TYPE, and entries 5 and 8 must hold
        // two names each, for the two mask objects and the two face objects.
        this.body       = data[0].name[0];
        this.bandages   = data[1].name[0];
        this.belt       = data[2].name[0];
        this.fiber      = data[3].name[0];
        this.halter     = data[4].name[0];        
        this.mask_01    = data[5].name[0];
        this.mask_02    = data[5].name[1];
        this.number     = data[6].name[0];
        this.saddle     = data[7].name[0];
        this.faceM      = data[8].name[0];
        this.faceW      = data[8].name[1];
        this.helmet     = data[9].name[0];
        this.goggles    = data[10].name[0];
        this.whip       = data[11].name[0];
        this.top        = data[12].name[0];
        this.pants      = data[13].name[0];

        // Transform.Find resolves each name as a child path under this object; a name with no
        // match gives null, and that part's SetParts then does nothing.
        trBody      = Transform.Find(body);
        trBandages  = Transform.Find(bandages);
        trBelt      = Transform.Find(belt);
        trFiber     = Transform.Find(fiber);
        trHalter    = Transform.Find(halter);
        trMask_01   = Transform.Find(mask_01);
        trMask_02   = Transform.Find(mask_02);
        trNumber    = Transform.Find(number);
        trSaddle    = Transform.Find(saddle);
        trFaceM     = Transform.Find(faceM);
        trFaceW     = Transform.Find(faceW);
        trHelmet    = Transform.Find(helmet);
        trGoggles   = Transform.Find(goggles);
        trWhip      = Transform.Find(whip);
        trTop       = Transform.Find(top);
        trPants     = Transform.Find(pants);

        // Renderers on inactive children are not returned and so are never recorded. Each call
        // appends, so calling SetData twice lists renderers twice.
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; ++i)
        {
            if (renderers[i].enabled == true)
            {
                enableRenderers.Add(renderers[i]);
            }
        }
    }

    public void RendererShow(bool bShow)
    {
        for (int i = 0; i < enableRenderers.Count; ++i)
        {
            enableRenderers[i].enabled = bShow;
        }
    }

    /// <summary>
    /// index selects both the number and the helmet material variant. Goggles, Whip and Pants are
    /// not set here, so those children keep their current state.
    /// </summary>
    public void SetParts(HorseRace_SIM_HorseInfo info, HorseRace_SIM_JockeyInfo jockeyInfo, int index)
    {
        SetParts(PARTS_TYPE.Body, (COLOR_CODE)info.nColor, 0);
		SetParts(PARTS_TYPE.Bandages, (COLOR_CODE)info.nBandageColor, 0);
        SetParts(PARTS_TYPE.Belt, (COLOR_CODE)info.nBeltColor, 0);
        SetParts(PARTS_TYPE.Fiber, (COLOR_CODE)info.nFiberColor, 0);
        SetParts(PARTS_TYPE.Halter, (COLOR_CODE)info.nHalterColor, 0);
        SetParts(PARTS_TYPE.Mask, (COLOR_CODE)info.nMaskColor, info.nMaskOption);
		SetParts(PARTS_TYPE.Number, (COLOR_CODE)info.nNumberColor, index);
		SetParts(PARTS_TYPE.Saddle, (COLOR_CODE)info.nSaddleColor, 0);
        // A jockey whose cSex is 'M' passes 1 and gets the FaceM object with variant 0; any other
        // value passes 0 and gets FaceW with variant 1.
        SetParts(PARTS_TYPE.Face, COLOR_CODE.Yellow, jockeyInfo.cSex == 'M' ? 1 : 0);
        SetParts(PARTS_TYPE.Helmat, COLOR_CODE.None, index);
        SetParts(PARTS_TYPE.Top, jockeyInfo.strDressCode);
    }

    void SetParts(PARTS_TYPE eParts, COLOR_CODE color, int index)
    {
        Transform trObj = null;
        Material matData = null;

        if (eParts == PARTS_TYPE.Body)
        {
            trObj = trBody;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, 0);
        }
        else if (eParts == PARTS_TYPE.Bandages)
        {
            trObj = trBandages;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, 0);
        }
        else if (eParts == PARTS_TYPE.Belt)
        {
            trObj = trBelt;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, 0);
        }
        else if (eParts == PARTS_TYPE.Fiber)
        {
            trObj = trFiber;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, 0);
        }
        else if (eParts == PARTS_TYPE.Halter)
        {
            trObj = trHalter;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, 0);
        }
        else if (eParts == PARTS_TYPE.Mask)
        {
            // nMaskOption 0 shows mask_02 in black variant 0; a positive option shows mask_01 with
            // variant option − 1, so option 2 gives variant 1. A negative option matches neither
            // branch and leaves both masks unchanged.
            if (index == 0)
            {
                if (trMask_01 != null) trMask_01.gameObject.SetActive(false);
                trObj = trMask_02;
                matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, COLOR_CODE.Black, index);
            }
            else if (0 < index)
            {
                trObj = trMask_01;
                if (trMask_02 != null) trMask_02.gameObject.SetActive(false);
                matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, index - 1);
            }
        }
        else if (eParts == PARTS_TYPE.Number)
        {
            trObj = trNumber;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, index);
        }
        else if (eParts == PARTS_TYPE.Saddle)
        {
            trObj = trSaddle;
            // The saddle always uses black and the face branches always use yellow, so the color
            // passed in for these parts has no effect.
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, COLOR_CODE.Black, 0);
        }
        else if (eParts == PARTS_TYPE.Face)
        {
            if (index == 0)
            {
                if (trFaceM != null) trFaceM.gameObject.SetActive(false);
                trObj = trFaceW;
                matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, COLOR_CODE.Yellow, 1);
            }
            else
            {
                if (trFaceW != null) trFaceW.gameObject.SetActive(false);
                trObj = trFaceM;
                matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, COLOR_CODE.Yellow, 0);
            }
        }
        else if (eParts == PARTS_TYPE.Helmat)
        {
            trObj = trHelmet;
            matData = Global.Inst.RaceInfo.SimulatorData.model.simPrefab.GetData(eParts, color, index);
        }

        SetParts(trObj, matData);
    }

    void SetParts(PARTS_TYPE eParts, string szMat)
    {
        Transform trObj = null;
        Material matData = null;

        if (eParts == PARTS_TYPE.Top)
        {
			trObj = trTop;
			// The dress code is a Resources path; a missing material returns before the shared
			// routine, so the top keeps its previous state instead of being hidden. Any part other
			// than Top reaches the shared routine with nulls and nothing changes.
			matData = Resources.Load(szMat, typeof(Material)) as Material;
			if (matData == null)
			{
				return;
			}
        }

        SetParts(trObj, matData);
    }

    void SetParts(Transform trObj, Material matData)
    {
        // A part with no material is hidden; a missing transform has nothing to hide.
        if (trObj == null || matData == null)
        {
            if (trObj != null)
            {
                trObj.gameObject.SetActive(false);
            }
            return;
        }

        trObj.gameObject.SetActive(true);
        Renderer rendObj = trObj.GetComponent<Renderer>();
        if (rendObj == null)
        {
            return;
        }

        // After assignment, the material's shader is swapped for the one Shader.Find returns under
        // the same name.
        rendObj.material = matData;
        rendObj.material.shader = Shader.Find(rendObj.material.shader.name);
    }
}
