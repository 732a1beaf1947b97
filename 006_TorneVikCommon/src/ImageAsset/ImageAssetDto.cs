/*
 * Protobuf shape of one image asset: the asset type, a key and the URL it loads from.
 */
using ProtoBuf;

namespace TorneVik.Common.ImageAsset
{
    [ProtoContract]
    public class ImageAssetDto
    {
        [ProtoMember(1)]
        public string AssetType { get; set; }

        [ProtoMember(2)]
        public string Key { get; set; }

        [ProtoMember(3)]
        public string Url { get; set; }
    }
}
