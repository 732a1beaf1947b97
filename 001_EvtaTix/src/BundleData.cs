using System.Collections.Generic;

/// <summary>
/// The rewards a message carries: commodity key to quantity.
/// </summary>
[System.Serializable]
public class BundleData
{
    public Dictionary<string, int> reward;
}
