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
		ClientMarkedReadyForCompletion = 15,

		/// <summary>
		/// Members the protobuf model (002) writes. Each has the number the model writes for it,
		/// or the next free number where a member that the same writer maps otherwise holds it.
		/// </summary>
		[ProtoEnum]
		INACTIVE = 0,

		[ProtoEnum]
		Invalid = 0,

		[ProtoEnum]
		ACTIVE = 1,

		[ProtoEnum]
		New = 1,

		[ProtoEnum]
		COMPLETED = 2,

		[ProtoEnum]
		SUBMITTED = 3,

		[ProtoEnum]
		Expired = 15,

		[ProtoEnum]
		OUT_OF_TIME = 15,

		[ProtoEnum]
		InProgress = 16
	}
}
