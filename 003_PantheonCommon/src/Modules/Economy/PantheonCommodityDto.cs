/*
 * Protobuf contract subclass of CommodityDto with no added members, tagged for
 * CommodityManifestResponse<>.
 */
using ProtoBuf;
using TorneVik.Common;

namespace Pantheon.Common.Modules.Economy
{
    [ProtoContract,
    ProtobufGenericType(typeof (CommodityManifestResponse<>))]
    public class PantheonCommodityDto : CommodityDto
    {
    }
}
