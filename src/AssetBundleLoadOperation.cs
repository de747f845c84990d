/*
 * Base for asset bundle loads that can be yielded in a coroutine. MoveNext turns false once IsDone
 * holds, and a null Current resumes the coroutine every frame until then.
 */
using System.Collections;
using UnityEngine;

public abstract class AssetBundleLoadOperation : IEnumerator
{
    public abstract bool Update();

    public abstract bool IsDone();

    public object Current
    {
        get
        {
            return null;
        }
    }

    public bool MoveNext()
    {
        return !IsDone();
    }

    public void Reset()
    {
    }
}

public class AssetBundleLoadLevelSimulationOperation : AssetBundleLoadOperation
{
    public override bool Update()
    {
        return false;
    }

    public override bool IsDone()
    {
        return true;
    }
}
