using Newtonsoft.Json;

namespace EvtaTix.Match.Core
{
    /// <summary>
    /// Reads and writes level files: JSON whose property names are the short keys of
    /// LevelManagerContractResolver.
    /// </summary>
    public static class LevelDataParser
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new LevelManagerContractResolver(),
            NullValueHandling = NullValueHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static LevelProfile ParseLevelString(string levelString)
        {
            return JsonConvert.DeserializeObject<LevelProfile>(levelString, Settings);
        }

        public static string GetLevelString(LevelProfile level)
        {
            return JsonConvert.SerializeObject(level, Settings);
        }
    }
}
