/// <summary>
/// A system that can trace its work when VerboseLog is on.
/// </summary>
public interface IVerboseLogger
{
    bool VerboseLog { get; }

    void DebugInfoIfVerbose(string s);
}
