/// <summary>
/// Data that VersionableDataManager loads by id and version.
/// </summary>
public interface IVersionableData
{
    int DataId { get; set; }
    string Version { get; set; }
}
