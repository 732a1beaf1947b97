/// <summary>
/// Sets the device's quality level once the game variables have loaded; DeviceQualityManager
/// decides whether the device is slow.
/// </summary>
public class QualitySystem
{
    public void LoadSystem()
    {
        DeviceQualityManager.Init();
    }
}
