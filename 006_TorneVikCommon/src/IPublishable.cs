/*
 * Exposes one string identifier through a method instead of a property.
 */
namespace TorneVik.Common
{
    public interface IPublishable
    {
        string GetPublishableId();
    }
}
