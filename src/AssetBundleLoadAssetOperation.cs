/*
 * Defines an asset load operation that returns its asset typed. It also defines a simulation
 * variant that wraps an object that is already available and reports completion at once.
 */
using UnityEngine;

public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
{
    public abstract T GetAsset<T>() where T : UnityEngine.Object;
}

public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
{
    private Object m_SimulatedObject;

    public AssetBundleLoadAssetOperationSimulation(Object simulatedObject)
    {
        m_SimulatedObject = simulatedObject;
    }

    public override T GetAsset<T>()
    {
        // The as cast gives null when the stored object is not a T.
        return m_SimulatedObject as T;
    }

    public override bool Update()
    {
        return false;
    }

    public override bool IsDone()
    {
        return true;
    }
}
