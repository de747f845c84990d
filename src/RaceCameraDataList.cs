using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The camera triggers of one race track, in course order. The race cameras switch to the next
/// trigger's cameras when the leader passes it.
/// </summary>
public class RaceCameraDataList : MonoBehaviour
{
    private List<RaceCameraTrigger> listTrigger = new List<RaceCameraTrigger>();
    private int curIndex = 0;

    /// <summary>
    /// Collects the triggers under this object, sorts them by their distance along the course and
    /// starts again at the first one.
    /// </summary>
    public void Init()
    {
        listTrigger.Clear();
        listTrigger.AddRange(GetComponentsInChildren<RaceCameraTrigger>());
        listTrigger.Sort((a, b) => a.InitialDistance.CompareTo(b.InitialDistance));
        curIndex = 0;
    }

    public RaceCameraTrigger GetCurTrigger()
    {
        if (curIndex < listTrigger.Count)
        {
            return listTrigger[curIndex];
        }
        return null;
    }

    /// <summary>
    /// The trigger after the current one, or null at the last.
    /// </summary>
    public RaceCameraTrigger GetNextTrigger()
    {
        if (curIndex + 1 < listTrigger.Count)
        {
            return listTrigger[curIndex + 1];
        }
        return null;
    }

    /// <summary>
    /// Moves on to the next trigger; false when the current one is the last.
    /// </summary>
    public bool SetNextTrigger()
    {
        if (curIndex + 1 < listTrigger.Count)
        {
            ++curIndex;
            return true;
        }
        return false;
    }
}
