using ProtoBuf;

namespace TorneVik.Common
{
    [JsonNumeric]
    [ProtoContract]
	public enum AchievementStatus
	{
        [ProtoEnum]
        Incomplete,
        [ProtoEnum]
		ReadyForCompletion,
        [ProtoEnum]
		Complete,
        /// <summary>
        /// This explicitly repeats 3, so after Complete (2) the next value has no duplicate, while
        /// 15 leaves a gap.
        /// </summary>
        [ProtoEnum]
		Unavailable = 3,
        [ProtoEnum]
		ClientMarkedReadyForCompletion = 15
	}
}
