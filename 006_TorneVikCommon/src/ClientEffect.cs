using ProtoBuf;

namespace TorneVik.Common
{
	[JsonNumeric]
	[ProtoContract]
	public enum ClientEffect
	{
		/// <summary>
		/// None is implicitly 0 and Shine is set to 1, matching the implicit sequence.
		/// </summary>
		[ProtoEnum]
		None,

		[ProtoEnum]
		Shine = 1,

		/// <summary>
		/// Members the protobuf model (002) writes. Each has the number the model writes for it,
		/// or the next free number where a member that the same writer maps otherwise holds it.
		/// </summary>
		[ProtoEnum]
		EliteBundle = 0,

		[ProtoEnum]
		Confetti = 1,

		[ProtoEnum]
		HighRoller = 1,

		[ProtoEnum]
		Snow = 1
	}
}
