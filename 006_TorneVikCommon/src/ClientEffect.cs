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
		Shine = 1
	}
}
