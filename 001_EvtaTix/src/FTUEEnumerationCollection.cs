/// <summary>
/// The shared FTUE enumeration asset ("FTUEEnumerations" in the shared UI bundle).
/// </summary>
public class FTUEEnumerationCollection : ContentCollection<FTUEEnumerationEntry>
{
}
