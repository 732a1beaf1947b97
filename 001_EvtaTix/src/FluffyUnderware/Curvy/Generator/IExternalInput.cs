/*
 * External input that reports whether it supports IPE.
 */
namespace FluffyUnderware.Curvy.Generator
{
    public interface IExternalInput
    {
        bool SupportsIPE { get; }
    }
}
