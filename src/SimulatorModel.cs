using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// The horse models of the simulator, one per lane, made on first use from SimPrefab's horse and
/// kept for later races; the paddock and race horses borrow them. It dresses them for a race
/// (SetHorseParts) and keeps a picture of each horse for the horse-info popups (SetPictureParts).
/// </summary>
public class SimulatorModel : MonoBehaviour
{
    public SimPrefab simPrefab;
    public SimResource simResource;

    [HideInInspector]
    public Texture[] pictureTextures = new Texture[0];

    private List<HorseModel> listHorseModel = new List<HorseModel>();

    public HorseModel GetHorseModel(int index)
    {
        while (listHorseModel.Count <= index)
        {
            GameObject obj = Instantiate(simPrefab.horse) as GameObject;
            obj.transform.parent = transform;
            HorseModel horseModel = obj.GetComponent<HorseModel>();
            horseModel.SetData(Singleton<Storage>.Inst.Bone.GetHorseData());
            obj.SetActive(false);
            listHorseModel.Add(horseModel);
        }

        return listHorseModel[index];
    }

    /// <summary>
    /// Dresses the model of each lane with its horse's and jockey's parts.
    /// </summary>
    public void SetHorseParts(HorseRace_NewRaceInfo raceInfo)
    {
        for (int i = 0; i < raceInfo.nHorseCount; ++i)
        {
            GetHorseModel(i).SetParts(raceInfo.clHorseInfo[i], raceInfo.clJockeyInfo[i], i);
        }
    }

    /// <summary>
    /// The picture of each lane's horse is its coat: the body texture of its colour.
    /// </summary>
    public void SetPictureParts(HorseRace_NewRaceInfo raceInfo)
    {
        pictureTextures = new Texture[raceInfo.nHorseCount];
        for (int i = 0; i < raceInfo.nHorseCount; ++i)
        {
            Material body = simPrefab.GetData(HorseModel.PARTS_TYPE.Body, (COLOR_CODE)raceInfo.clHorseInfo[i].nColor, 0);
            if (body != null)
            {
                pictureTextures[i] = body.mainTexture;
            }
        }
    }

    /// <summary>
    /// Takes every model back under this object and hides it, so destroying the paddock or race
    /// that borrowed it does not destroy it.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < listHorseModel.Count; ++i)
        {
            listHorseModel[i].transform.parent = transform;
            listHorseModel[i].gameObject.SetActive(false);
        }
    }
}
