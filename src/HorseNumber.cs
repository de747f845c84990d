/*
 * Shows a number board above a horse only when it is one of the player's bet horses. Init picks
 * the number texture and the collection marker by horse ID. OnLateUpdate, called by its owner,
 * swaps the board texture when the horse's grade changes and turns the board to face the current
 * race camera. SetShow changes visibility from outside.
 */
using UnityEngine;

public class HorseNumber : MonoBehaviour {

    private RaceBorder raceBorder;
    private Transform Transform;
    private bool show;
    private Horse horse;
    private int preGrade;

    public MeshRenderer mesh;
    public GameObject collection;
    public MeshRenderer board;

    public void Init(RaceBorder border, Horse horsedata)
    {
        horse = horsedata;
        // IDs are treated as 1-based: the bet flags are indexed by ID directly, while the number
        // textures and _bCollection use ID - 1.
        show = Global.Inst._bIsMyBettingHorseNo[horse.ID];
        raceBorder = border;
        Transform = this.transform;

        // The number texture is set only when the board is shown and the ID fits within the
        // texture array.
        if (show && horse.ID <= Global.Inst.RaceInfo.SimulatorData.model.simResource.number.Length)
        {
            mesh.material.mainTexture = Global.Inst.RaceInfo.SimulatorData.model.simResource.number[horse.ID - 1];
        }

        collection.SetActive(Global.Inst.RaceInfo._bCollection[horse.ID - 1]);
        // -1 matches no grade, so the first visible update always sets the board texture.
        preGrade = -1;

        gameObject.SetActive(show);
    }

    public void OnLateUpdate()
    {
        if (!show)
            return;

        if (raceBorder == null)
            return;

        if (Transform == null)
            return;

        if (raceBorder.raceCameraControl.curCamData == null)
            return;

        // Grades 1, 2 and 3 get gold, silver and bronze, and any other grade gets normal. The
        // texture is replaced only when the grade changes.
        if (board != null && preGrade != horse.CurGrade)
        {
            if(horse.CurGrade == 1)
                board.material.mainTexture = Global.Inst.RaceInfo.SimulatorData.model.simResource.markGold;
            else if (horse.CurGrade == 2)
                board.material.mainTexture = Global.Inst.RaceInfo.SimulatorData.model.simResource.markSilver;
            else if (horse.CurGrade == 3)
                board.material.mainTexture = Global.Inst.RaceInfo.SimulatorData.model.simResource.markBronze;
            else
                board.material.mainTexture = Global.Inst.RaceInfo.SimulatorData.model.simResource.markNormal;

            preGrade = horse.CurGrade;
        }

        Transform.LookAt(raceBorder.raceCameraControl.curCamData.camTransform);
    }

    public void SetShow(bool bShow)
    {
        show = bShow;
        gameObject.SetActive(show);
    }
}
