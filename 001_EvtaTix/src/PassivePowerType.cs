/// <summary>
/// What a passive power does while it runs.
/// </summary>
public enum PassivePowerType
{
    None,
    ExtraMoves,
    FreeBooster,
    PowerFilled
}
