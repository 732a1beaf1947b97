/// <summary>
/// Asset bundle load choices; the two nonzero values are separate bits.
/// </summary>
public enum AssetBundleLoadStrategy
{
    LoadAllAssets = 0,
    LoadSingleAsset = 1 << 0,
    LoadWithSubAssets = 1 << 1
}
