using System;

/// <summary>
/// The asset bundle loader as the data managers reach it through CommonServiceFactory;
/// AssetBundleManager registers itself as this service.
/// </summary>
public interface IAssetBundleManager
{
    void LoadAsset<T>(string bundleName, string assetName, Action<T> handler, AssetBundleLoadStrategy loadStrategy = AssetBundleLoadStrategy.LoadAllAssets) where T : UnityEngine.Object;
}
