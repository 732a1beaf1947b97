/*
 * Protobuf response that groups image assets under one asset type and version string.
 */
using System.Collections.Generic;


using ProtoBuf;

namespace TorneVik.Common.ImageAsset
{
    [ProtoContract]
    [ProtobufGenericType(typeof(Response<>))]
    public class ImageAssetResponse
    {
        [ProtoMember(1)]
        public string AssetType { get; set; }

        [ProtoMember(2)]
        public string Version { get; set; }

        /// <summary>
        /// Each entry has its own AssetType field; nothing here makes it match the AssetType at the
        /// top of the response.
        /// </summary>
        [ProtoMember(3)]
        public List<ImageAssetDto> ImageAssets { get; set; }
    }
}
