/*
 * Loads the manifest asset through the full asset operation and, once its request finishes,
 * publishes it on AssetBundleManager.
 */
using System;
using UnityEngine;

public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
{
    public AssetBundleLoadManifestOperation(string bundleName, string assetName, Type type)
        : base(bundleName, assetName, type)
    {
    }

    public override bool Update()
    {
        base.Update();

        if (m_Request != null && m_Request.isDone)
        {
            AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
            // Returning false means no further updates are needed, while true keeps the operation
            // being polled.
            return false;
        }
        else
            return true;
    }
}
