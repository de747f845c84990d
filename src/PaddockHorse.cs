using UnityEngine;

/// <summary>
/// A horse parading in the paddock: it borrows its lane's horse model and walks round the paddock
/// spline, spaced behind the horse before it.
/// </summary>
public class PaddockHorse : ModelBase
{
    /// <summary>Walking speed round the paddock in metres per second.</summary>
    public float walkSpeed = 1.5f;

    public SimSplineWalker splineWalker { get; private set; }

    public HorseModel horseModel { get; private set; }

    protected override void OnAwake()
    {
        splineWalker = GetComponent<SimSplineWalker>();
        if (splineWalker == null)
        {
            splineWalker = gameObject.AddComponent<SimSplineWalker>();
        }
    }

    public void Init(int index)
    {
        ID = index + 1;

        horseModel = Global.Inst.RaceInfo.SimulatorData.model.GetHorseModel(index);
        horseModel.gameObject.SetActive(true);
        horseModel.Transform.parent = Transform;
        horseModel.Transform.localPosition = Vector3.zero;
        horseModel.Transform.localRotation = Quaternion.identity;
        horseModel.RendererShow(true);
    }

    /// <summary>
    /// Puts the horse on the paddock spline: of count horses, horse index starts gap metres behind
    /// the one before it, so the first horse leads.
    /// </summary>
    public void SetTrack(CurvySplineBase spline, float gap, int index, int count)
    {
        splineWalker.Spline = spline;
        splineWalker.Distance = gap * (count - 1 - index);
        splineWalker.Walk(0f);
    }

    public void OnPaddockUpdate()
    {
        splineWalker.Walk(walkSpeed * Time.deltaTime);
    }
}
