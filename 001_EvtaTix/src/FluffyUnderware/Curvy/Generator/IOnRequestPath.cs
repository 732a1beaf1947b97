/*
 * Request processor that also reports the path length and whether the path is closed.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public interface IOnRequestPath : IOnRequestProcessing
    {
        float PathLength { get; }
        bool PathIsClosed { get; }
    }

}
